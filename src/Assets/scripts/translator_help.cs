/*
 * Fills seven help pages with a screenshot and a caption in the active language, and writes a
 * version and credits line once at startup. Update compares globals.iSettingsLanguage with the
 * last code it applied. On a change, it loads that language's seven sprites from Resources and
 * replaces the seven captions, so the loading cost is paid once per switch rather than every
 * frame. Codes 1, 2 and 3 select Finnish, English and Swedish. Any other code is recorded but
 * leaves the images and texts as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class translator_help : MonoBehaviour {
	/// <summary>
	/// Image slots for help pages 1 to 7. Page N receives the sprite at help/helpN_xx, where xx is
	/// the language suffix.
	/// </summary>
	public Image imgHelp1;
	public Image imgHelp2;
	public Image imgHelp3;
	public Image imgHelp4;
	public Image imgHelp5;
	public Image imgHelp6;
	public Image imgHelp7;

	/// <summary>
	/// Captions, paired by number with the image slots above.
	/// </summary>
	public Text txtHelp1;
	public Text txtHelp2;
	public Text txtHelp3;
	public Text txtHelp4;
	public Text txtHelp5;
	public Text txtHelp6;
	public Text txtHelp7;
	/// <summary>
	/// Set only in Start and never touched when the language changes.
	/// </summary>
	public Text txtCopyright;
	



	/// <summary>
	/// Language code applied last. It starts at 0, so while the setting is 0 nothing is loaded and
	/// the editor's placeholder images and texts remain.
	/// </summary>
	int iPrevLanguage;

	// Use this for initialization
	void Start () {
		// Application.version is the version string of the running build. The credit lines are
		// separated by line breaks and do not depend on the language, so Update never rewrites
		// this text.
		txtCopyright.text = "Version: " + Application.version + "\n\nCopyright - Northwind Wellness \r\nSoftware development - Jaltavio Oy\r";
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (iPrevLanguage == globals.iSettingsLanguage) 
		{
			return;
		}
		// Recorded before loading, so an unknown code is not retried every frame and a known one
		// is loaded only once.
		iPrevLanguage = globals.iSettingsLanguage;

		if (globals.iSettingsLanguage == 1) 
		{
			// Resources.Load returns null when nothing of type Sprite is found at this path under
			// a Resources folder. In that case the image is left without a sprite rather than an
			// exception being thrown.
			imgHelp1.sprite = Resources.Load("help/help1_fi", typeof(Sprite)) as Sprite;
			imgHelp2.sprite = Resources.Load("help/help2_fi", typeof(Sprite)) as Sprite;
			imgHelp3.sprite = Resources.Load("help/help3_fi", typeof(Sprite)) as Sprite;
			imgHelp4.sprite = Resources.Load("help/help4_fi", typeof(Sprite)) as Sprite;
			imgHelp5.sprite = Resources.Load("help/help5_fi", typeof(Sprite)) as Sprite;
			imgHelp6.sprite = Resources.Load("help/help6_fi", typeof(Sprite)) as Sprite;						
			imgHelp7.sprite = Resources.Load("help/help7_fi", typeof(Sprite)) as Sprite;						

			// All seven captions are replaced in each branch. If a branch covered fewer pages,
			// those pages would keep the previous language's text.
			txtHelp1.text = "Valitse millaisin aikavälein tai minä kellonaikoina haluat ohjelman muistuttavan taukoliikunnasta.";
			txtHelp2.text = "Valitse päivät ja aikaväli jolloin haluat taukoliikuntamuistutuksia.";
			txtHelp3.text = "Valitse näytetäänkö videoita satunnaistoistolla Suosikeistasi vai valitsemistasi liikeosioista.";
			// The \n puts the two button descriptions on separate lines; the other languages do
			// the same.
			txtHelp4.text = "Aloita heti –valinta käynnistää videon automaattisesti satunnaistoiston asetuksesi mukaisesti.\nValitse ohjelma –valinnalla pääset ohjelman liikevalikkoon.";
			txtHelp5.text = "Liikevalikosta voit valita liikeosion ja pääset aloittamaan haluamasi videon. Liikekuvan päältä pääset lisäämään tai poistamaan videon Suosikit kansiosta. Liikekuvan päältä pääset myös toistamaan videon.";
			txtHelp6.text = "Videon alussa ”Istuva” ja ”Seisova” hahmo kertovat, onko liike tarkoitettu tehtäväksi istuen vai seisten. Jos videolla on sekä istuva että seisova hahmo, on seisten tekeminen suositeltavaa, koska se lisää tehokkaammin verenkiertoa ja aineenvaihduntaa.";
			txtHelp7.text = "Tilastot –osiosta voit seurata taukoliikuntasi aktiivisuutta.";
		}	

		if (globals.iSettingsLanguage == 2) 
		{
			// English assets use the _en suffix with the same page numbering, so page N shows
			// helpN_en.
			imgHelp1.sprite = Resources.Load("help/help1_en", typeof(Sprite)) as Sprite;
			imgHelp2.sprite = Resources.Load("help/help2_en", typeof(Sprite)) as Sprite;
			imgHelp3.sprite = Resources.Load("help/help3_en", typeof(Sprite)) as Sprite;
			imgHelp4.sprite = Resources.Load("help/help4_en", typeof(Sprite)) as Sprite;
			imgHelp5.sprite = Resources.Load("help/help5_en", typeof(Sprite)) as Sprite;
			imgHelp6.sprite = Resources.Load("help/help6_en", typeof(Sprite)) as Sprite;						
			imgHelp7.sprite = Resources.Load("help/help7_en", typeof(Sprite)) as Sprite;							

			// Only the English caption for page 1 ends with a newline, which adds an empty line
			// below it.
			txtHelp1.text = "Choose the intervals and times at which you want the program to remind you of break exercise.\n";
			txtHelp2.text = "Choose the days and intervals when you wish to receive break exercise reminders.";
			txtHelp3.text = "Choose whether videos are shuffled using your Own Favourites or the exercise sections of your choice.";
			txtHelp4.text = "Select “Start now” to play the video automatically according to your shuffle playlist settings.\nSelect “Choose exercise” to go to the exercise menu of the program.";
			txtHelp5.text = "Select the group from the exercise menu to choose a video to play. You can add a video to the Favourites folder or remove it using the star on top of the exercise image. You can play the video using the play option on top of the image.";
			txtHelp6.text = "At the start of the video, the “Sitting” and “Standing” figure shows whether the exercise is meant to be done in a seated or standing position. If the video has both a sitting and a standing figure, doing the exercise standing up is recommended, because this boosts circulation and metabolism more effectively.";
			txtHelp7.text = "In the Statistics section, you can monitor how actively you have done break exercises.";
		}
		if (globals.iSettingsLanguage == 3) 
		{
			// Swedish assets use the _se suffix, and any new asset for this language must follow
			// that name.
			imgHelp1.sprite = Resources.Load("help/help1_se", typeof(Sprite)) as Sprite;
			imgHelp2.sprite = Resources.Load("help/help2_se", typeof(Sprite)) as Sprite;
			imgHelp3.sprite = Resources.Load("help/help3_se", typeof(Sprite)) as Sprite;
			imgHelp4.sprite = Resources.Load("help/help4_se", typeof(Sprite)) as Sprite;
			imgHelp5.sprite = Resources.Load("help/help5_se", typeof(Sprite)) as Sprite;
			imgHelp6.sprite = Resources.Load("help/help6_se", typeof(Sprite)) as Sprite;						
			imgHelp7.sprite = Resources.Load("help/help7_se", typeof(Sprite)) as Sprite;							

			txtHelp1.text = "Välj med vilka tidsintervall eller vid vilka tidpunkter du vill att programmet ska påminna dig om pausgymnastik.";
			txtHelp2.text = "Välj vilka dagar och med vilket tidsintervall du vill att programmet ska påminna dig om pausgymnastik.";
			txtHelp3.text = "Välj om programmet ska visa videor slumpmässigt ur mappen Mina favoriter eller enligt de rörelsesektioner du har valt.";
			txtHelp4.text = "Alternativet Börja direkt startar automatiskt en video enligt ditt val för slumpmässig uppspelning.\nNär du klickar på Välj program kommer du till en meny över rörelsesektioner.";
			txtHelp5.text = "I menyn kan du välja en rörelsesektion och starta önskad video. När du placerar markören ovanpå en video kan du lägga till eller radera den från mappen Favoriter. Du kan även spela upp videon på nytt.";
			txtHelp6.text = "I början av varje video visas en sittande eller en stående figur som anger om rörelsen ska utföras sittande eller stående. Om det finns både en sittande och en stående figur rekommenderar vi att du utför rörelsen stående, eftersom det ökar blodcirkulationen och ämnesomsättningen mer effektivt.";
			txtHelp7.text = "I avsnittet Statistik kan du följa med hur aktivt du har utfört din pausgymnastik.";
		}		



	}

}
