// Stand-in for Easy Feedback, a feedback-form plug-in: the board and its two dropdowns, whose
// entries follow the language (1 Finnish, 2 English, 3 Swedish). Not the plug-in's code.
using UnityEngine;

namespace EasyFeedback
{
    public class FeedbackBoard : MonoBehaviour
    {
    }

    public class LanguageDropdown : MonoBehaviour
    {
        public string[] options = new string[0];
        protected string[][] asEntries;

        public void UpdateValues(int iLanguage)
        {
            if (iLanguage >= 1 && iLanguage <= asEntries.Length)
            {
                options = asEntries[iLanguage - 1];
            }
        }
    }

    public class PriorityDropdown : LanguageDropdown
    {
        public PriorityDropdown()
        {
            asEntries = new[] {
                new[] { "Matala", "Normaali", "Korkea" },
                new[] { "Low", "Normal", "High" },
                new[] { "Låg", "Normal", "Hög" } };
        }
    }

    public class CategoryDropdown : LanguageDropdown
    {
        public CategoryDropdown()
        {
            asEntries = new[] {
                new[] { "Virhe", "Ehdotus", "Muu" },
                new[] { "Bug", "Suggestion", "Other" },
                new[] { "Fel", "Förslag", "Annat" } };
        }
    }
}
