/*
 * Drives an exercise picker screen: it fills a fixed grid of 50 exercise buttons with thumbnails,
 * names and a "not yet on disk" badge, either for one of 14 exercise groups or for the user's
 * favourites list. Exercise ids come from GetExNumber, names from the per-language table that
 * SetNames writes into globals.sNames, and download state from whether a matching .mp4 exists
 * under globals.sDataPath. Start caches every scene object by name once, and Update redraws the
 * grid whenever the language setting changes or the program state moves from 7 to 3. The selected
 * group, the selected slot and globals.iSelectedVideo are shared with the rest of the program
 * through globals and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

/// <summary>
/// Unity calls Start once before the first Update, so the cached arrays below are filled before any
/// redraw that Update triggers.
/// </summary>
public class exloader : MonoBehaviour
{
	//Scrollbar
    public ScrollRect myScrollRect;

    //Settings
    private int iLanguagePrev;
    /// <summary>
    /// Starts at 0, so the first Update only records the current program state; only a later change
    /// from 7 to 3 triggers a redraw.
    /// </summary>
    private int iProgramStatePrev;

    //Exercise group
    private int iLastGroup;
    /// <summary>
    /// Holds a group number from 1 to 14; Start overwrites the default with the value saved under
    /// "LastGroup", falling back to 1 when nothing is saved.
    /// </summary>
    public int iSelectedGroup = 1;

    //Toggles
    private Toggle[] tglGroups = new Toggle[14];
    /// <summary>
    /// One toggle per group in each of two scene layouts (objects exGroupL1..14 and exGroupP1..14);
    /// index is group number minus 1, and both are switched on together so the two layouts stay in
    /// step.
    /// </summary>
    private Toggle[] tglGroupsP = new Toggle[14];

    //Buttons
    private Button[] Buttons = new Button[50];
    /// <summary>
    /// Slot k (1-based) is stored at index k-1 in every 50-element array here; ButtonsPlay holds
    /// each slot's play overlay, which is shown for at most one slot at a time.
    /// </summary>
    private Button[] ButtonsPlay = new Button[50];

    //Labels
    private Text[] Labels = new Text[50];
    /// <summary>
    /// Labels shows the exercise name under each thumbnail; LabelsPlay holds the caption of each
    /// play overlay, rewritten in Update when the language changes.
    /// </summary>
    private Text[] LabelsPlay = new Text[50];

    /// <summary>
    /// Captions of the per-slot add-to-favourites and remove-from-favourites controls, also
    /// relabelled on language change.
    /// </summary>
    private Text[] LabelsFav = new Text[50];
    private Text[] LabelsRmFav = new Text[50];

    //Downloaded
    private Image[] imgDownload = new Image[50];


    //Init setup
    private bool bInitClick = true;

    /// <summary>
    /// A normalized horizontal position of 0 is the left edge and a vertical position of 1 is the
    /// top; myScrollRect must be assigned in the Inspector because every grid redraw calls this
    /// first.
    /// </summary>
    public void ScrollReset()
    {
        myScrollRect.horizontalNormalizedPosition = 0f;
        myScrollRect.verticalNormalizedPosition = 1f;
    }

    /// <summary>
    /// Rebuilds the whole name table for globals.iSettingsLanguage: 1, 2 and 3 each fill the same
    /// set of exercise ids, and any other value leaves every entry null, which then shows as empty
    /// labels.
    /// </summary>
    public void SetNames()
    {
        // A fresh array is allocated on each call, so names from the previous language never
        // survive; ids up to 1999 fit, and the highest id assigned is 1617.
        globals.sNames = new string[2000];
    	switch (globals.iSettingsLanguage)
        {
            // Ids are group hundreds plus position, e.g. 203 is the third entry of the 200 block;
            // the grouping used on screen comes from GetExNumber, not from these blocks.
            case 1:     //Suomi
				//Merikarhu
				globals.sNames[101] = "Olkapäiden pyöritys";
                globals.sNames[102] = "Pystysoutu";
				globals.sNames[103] = "Niskan kierto";
                globals.sNames[104] = "Hartiannostot";
				globals.sNames[105] = "Käsien nostot";
				globals.sNames[106] = "Niskan lämmitys 1";
                globals.sNames[107] = "Niskan lämmitys 2";
                globals.sNames[108] = "Niskan lämmitys 3";
                globals.sNames[109] = "Niskan stabilointi";

                //Metso
				globals.sNames[201] = "Selkäuinti"; //Yläselkä lämmitys
                globals.sNames[202] = "Nyrkkeily";
                globals.sNames[203] = "Melonta";
                globals.sNames[204] = "Yläselän ojennus";
                globals.sNames[205] = "Yläselän kierto";
                globals.sNames[206] = "Yläselän laaja kierto";
                globals.sNames[207] = "Yläselän lämmitys 1";
				globals.sNames[208] = "Soutuveto";
                globals.sNames[209] = "Käsien pyöritys";
				globals.sNames[210] = "Rintalihakset";
                globals.sNames[211] = "Yläselän lämmitys 2";
                globals.sNames[212] = "Olkapään kierrot";

                //Ilves
                globals.sNames[301] = "Selän liikkuvuus";
                globals.sNames[302] = "Selän kierto 1";
                globals.sNames[303] = "Selän ojennus";
                globals.sNames[304] = "Selän kierto 2";
                globals.sNames[305] = "Lantion pyöritys";
                globals.sNames[306] = "Kyljen lämmitys";
                globals.sNames[307] = "Keskivartalon hallinta";
                globals.sNames[308] = "Hyvää huomenta -liike";

				//Kilpikonna
                globals.sNames[401] = "Sormien nyrkistys";
                globals.sNames[402] = "Ranteiden ojennus";
                globals.sNames[403] = "Ranteiden koukistus";
                globals.sNames[404] = "Ranteiden pyöritys";
                globals.sNames[405] = "Käsien kierrot";

				//Joutsen
				globals.sNames[501] = "Katse sivuille";
                globals.sNames[502] = "Silmien pyöritys";
				globals.sNames[503] = "Silmät kiinni vuorotellen";
                globals.sNames[504] = "Katse ylös alas";

                //Kotka
                globals.sNames[601] = "Yläselän lämmitys";
                globals.sNames[602] = "Hartian lämmitys";
                globals.sNames[603] = "Tasapaino 1";
                globals.sNames[604] = "Yläselän liikkuvuus";
                globals.sNames[605] = "Hiihdon tasatyöntö";
                globals.sNames[606] = "Tasapaino 2";
                globals.sNames[607] = "Kantapäille ja varpaille nousu";

                //Pöllö
                globals.sNames[701] = "Nosto niskan taakse";
                globals.sNames[702] = "Pystysoutu";
                globals.sNames[703] = "Selän pyöristys ja ojennus";
                globals.sNames[704] = "Punnerrus ylös";
                globals.sNames[705] = "Yläselän lämmitys 1";
                globals.sNames[706] = "Pystysoutu selän takana";
                globals.sNames[801] = "Punnerrus ylös";
                globals.sNames[802] = "Nyrkkeily";
                globals.sNames[803] = "Soutu kiertäen";
                globals.sNames[804] = "Yläselän lämmitys 2";
                globals.sNames[805] = "Ojentajat vuorokäsin";

                //Leopardi
                globals.sNames[901] = "Rentoutus - Hengitys";
                globals.sNames[902] = "Rentoutus - Tunne";
                globals.sNames[903] = "Rentoutus - Ryhti";


                //Rastas
                globals.sNames[1001] = "Jalkakyykky, etureisivenytys";
                globals.sNames[1002] = "Lonkan kierto, olkapäävenytys";
                globals.sNames[1003] = "Pystypunnerrus, kylkivenytys";
                globals.sNames[1004] = "Nyrkkeily ja ranteiden pyöritys";
                globals.sNames[1005] = "Selän lämmitys, lonkkavenytys";
                globals.sNames[1006] = "Hiihtoliike, pakaravenytys";

                globals.sNames[1101] = "Mindfulness - Johdanto";
                globals.sNames[1102] = "Mindfulness - Voimaharjoitus";
                globals.sNames[1103] = "Mindfulness - Keskittyminen";
                globals.sNames[1104] = "Mindfulness - Kiitosharjoitus";
                globals.sNames[1105] = "Mindfulness - Ei – Kyllä harjoitus";
                globals.sNames[1106] = "Mindfulness - Hymyn valta";
                globals.sNames[1107] = "Mindfulness - Ystävällisyys";
                globals.sNames[1108] = "Mindfulness - Harjoituksia";

                //Pitkäkorva
                globals.sNames[1201] = "Johdanto";
                globals.sNames[1202] = "Seisoma-asento ja hyvä ryhti";
                globals.sNames[1203] = "Käsien nosto ja varpaillenousu";
                globals.sNames[1204] = "Selän kierto";
                globals.sNames[1205] = "Kylkitaivutus";
                globals.sNames[1206] = "Yhden jalan vaaka";
                globals.sNames[1209] = "Jalka sivulle";
                globals.sNames[1212] = "Jalkakyykky";
                
                //Pöllö uusi
                globals.sNames[1301] = "Taukoliikunta Kick Off";
                globals.sNames[1302] = "Istumatyö";
                globals.sNames[1303] = "Seisomatyö";
                globals.sNames[1401] = "Verryttely 4:30";
                globals.sNames[1402] = "Verryttely 5:30";
                globals.sNames[1503] = "Selän kierrot";
                globals.sNames[1504] = "Varpaille ja kantapäille nousu";
                globals.sNames[1506] = "Käsien työntö ja veto";
                globals.sNames[1510] = "Niskan ojennus";
                globals.sNames[1601] = "Kyykky ja tasapaino";
                globals.sNames[1605] = "Nyrkkeily";
				globals.sNames[1606] = "Haarahypyt";
				globals.sNames[1608] = "Askelkyykky";
                globals.sNames[1609] = "Selän liikkuvuus";
                globals.sNames[1617] = "Jousiampuja";

                // Each language case ends here, so only one language's strings are written per
                // call.
                break;

            //English
            case 2:

				globals.sNames[101] = "Shoulder rotation";
                globals.sNames[102] = "Upright row";
                globals.sNames[103] = "Neck rotation";
                globals.sNames[104] = "Shoulder lifts";
                globals.sNames[105] = "Arm raises";
                globals.sNames[106] = "Neck warm-up 1";
                globals.sNames[107] = "Neck warm-up 2";
                globals.sNames[108] = "Neck warm-up 3";
                globals.sNames[109] = "Neck stabilization";

                globals.sNames[201] = "Backstroke";
                globals.sNames[202] = "Boxing";
                globals.sNames[203] = "Paddling";
                globals.sNames[204] = "Upper back extension";
                globals.sNames[205] = "Upper body rotation";
                globals.sNames[206] = "Full-range upper body rotation";
                globals.sNames[207] = "Upper back warm-up 1";
                globals.sNames[208] = "Rowing";
                globals.sNames[209] = "Arm rotations";
                globals.sNames[210] = "Pectorals";
                globals.sNames[211] = "Upper back warm-up 2";
                globals.sNames[212] = "Shoulder rotations";

                //Ilves
                globals.sNames[301] = "Back mobility";
                globals.sNames[302] = "Back rotation 1";
                globals.sNames[303] = "Back extension";
                globals.sNames[304] = "Back rotation 2";
                globals.sNames[305] = "Hip rotation";
                globals.sNames[306] = "Side warm-up";
                globals.sNames[307] = "Core control";
                globals.sNames[308] = "Good morning";

                //Kilpikonna
                globals.sNames[401] = "Making a fist";
                globals.sNames[402] = "Wrist extension";
                globals.sNames[403] = "Wrist flexion";
                globals.sNames[404] = "Wrist rotation";
                globals.sNames[405] = "Hand rotation";

				//Joutsen
                globals.sNames[501] = "Looking side to side";
                globals.sNames[502] = "Eye rolls";
				globals.sNames[503] = "Closing each eye";
                globals.sNames[504] = "Looking up and down";

                //Kotka
                globals.sNames[601] = "Upper back warm-up";
                globals.sNames[602] = "Shoulder warm-up";
                globals.sNames[603] = "Balance 1";
                globals.sNames[604] = "Upper back mobility";
                globals.sNames[605] = "Cross-country skiing";
                globals.sNames[606] = "Balance 2";
                globals.sNames[607] = "Heel-toe rocking";

                //Pöllö
                globals.sNames[701] = "Behind the neck press";
                globals.sNames[702] = "Upright row";
                globals.sNames[703] = "Back flexion and extension";
                globals.sNames[704] = "Overhead press";
                globals.sNames[705] = "Upper back warm-up 1";
                globals.sNames[706] = "Upright row behind the back";
                globals.sNames[801] = "Upward press";
                globals.sNames[802] = "Boxing";
                globals.sNames[803] = "Twisting row";
                globals.sNames[804] = "Upper back warm-up 2";
                globals.sNames[805] = "Triceps extension";

                //Leopardi
                globals.sNames[901] = "Relaxation - Breathing";
                globals.sNames[902] = "Relaxation - Sense";
                globals.sNames[903] = "Relaxation - Posture";

                //Rastas
                globals.sNames[1001] = "Squat, quad stretch";
                globals.sNames[1002] = "Hip rotation, shoulder stretch";
                globals.sNames[1003] = "Standing press, side stretch";
                globals.sNames[1004] = "Boxing and wrist rotation";
                globals.sNames[1005] = "Back warm-up, hip stretch";
                globals.sNames[1006] = "Cross-country ski, buttock stretch";

                globals.sNames[1101] = "Mindfulness - Introduction";
                globals.sNames[1102] = "Mindfulness - Power exercise";
                globals.sNames[1103] = "Mindfulness - Focus on your senses";
                globals.sNames[1104] = "Mindfulness - Thankfulness exercise";
                globals.sNames[1105] = "Mindfulness - No – Yes exercise";
                globals.sNames[1106] = "Mindfulness - The power of a smile";
                globals.sNames[1107] = "Mindfulness - Awakening kindness";
                globals.sNames[1108] = "Mindfulness - Daily exercises";

                //Pitkäkorva
                globals.sNames[1201] = "Introduction";
                globals.sNames[1202] = "Standing position and good posture";
                globals.sNames[1203] = "Arm and heel raises";
                globals.sNames[1204] = "Spine rotation";
                globals.sNames[1205] = "Side bends";
                globals.sNames[1206] = "Single leg deadlift";
                globals.sNames[1209] = "Leg to the side";
                globals.sNames[1212] = "Squat";

                //Pöllö uusi
                globals.sNames[1301] = "Break Exercise Kick Off";
                globals.sNames[1302] = "Sedentary work";
                globals.sNames[1303] = "Standing work";
                globals.sNames[1401] = "Warm-up 4:30";
                globals.sNames[1402] = "Warm-up 5:30";
                globals.sNames[1503] = "Back rotation";
                globals.sNames[1504] = "Toe and heel raises";
                globals.sNames[1506] = "Arm thrust and pull";
                globals.sNames[1510] = "Neck stretch";
                globals.sNames[1601] = "Squat and balance";
                globals.sNames[1605] = "Boxing";
				globals.sNames[1606] = "Jumping jacks";
				globals.sNames[1608] = "Lunge";
                globals.sNames[1609] = "Back mobility 1";
                globals.sNames[1617] = "Archer";

                break;

            //Svenska
            case 3:

                //Merhälla
                globals.sNames[101] = "Axelrullning";
                globals.sNames[102] = "Sittande rodd";
                globals.sNames[103] = "Nackvridning";
                globals.sNames[104] = "Axellyft";
                globals.sNames[105] = "Armlyft";
                globals.sNames[106] = "Nackens uppvärmning 1 ";
                globals.sNames[107] = "Nackens uppvärmning 2";
                globals.sNames[108] = "Nackens uppvärmning 3";
                globals.sNames[109] = "Nackens stabilisering";

                //Järv
                globals.sNames[201] = "Ryggsim";
                globals.sNames[202] = "Boxning";
                globals.sNames[203] = "Paddling";
                globals.sNames[204] = "Tänjning av ryggen";
                globals.sNames[205] = "Vridning från midjan";
                globals.sNames[206] = "Stor vridning från midjan";
                globals.sNames[207] = "Ryggens uppvärmning 1";
                globals.sNames[208] = "Rodd";
                globals.sNames[209] = "Rullning med armarna";
                globals.sNames[210] = "Bröstmusklerna";
                globals.sNames[211] = "Ryggens uppvärmning 2";
                globals.sNames[212] = "Axelrullningar";

                //Lodjuret
                globals.sNames[301] = "Ryggens rörlighet";
                globals.sNames[302] = "Ryggens vridning 1";
                globals.sNames[303] = "Sträckning av ryggen";
                globals.sNames[304] = "Ryggens vridning 2";
                globals.sNames[305] = "Höftrullning";
                globals.sNames[306] = "Sidans uppvärmning";
                globals.sNames[307] = "Midjans rörlighet";
                globals.sNames[308] = "God Morgon –rörelse";

                //Sköldpaddan
                globals.sNames[401] = "Knyt handen";
                globals.sNames[402] = "Handledens sträckning";
                globals.sNames[403] = "Handledens rörlighet";
                globals.sNames[404] = "Handledsrullning";
                globals.sNames[405] = "Handledsvridning";

                //Svan
                globals.sNames[501] = "Blicka åt sidan";
                globals.sNames[502] = "Rulla med ögonen";
                globals.sNames[503] = "Slut ögonen turvis";
                globals.sNames[504] = "Blicken uppåt och nedåt";

                //Örn
                globals.sNames[601] = "Ryggens uppvärmning";
                globals.sNames[602] = "Uppvärmning av axlarna";
                globals.sNames[603] = "Balans 1";
                globals.sNames[604] = "Ryggens rörlighet";
                globals.sNames[605] = "Parstakning";
                globals.sNames[606] = "Balans 2";
                globals.sNames[607] = "Tå- och hällyft";

                //Uggla
                globals.sNames[701] = "Lyft bakom nacken";
                globals.sNames[702] = "Stående rodd";
                globals.sNames[703] = "Ryggsträckning";
                globals.sNames[704] = "Axelpress";
                globals.sNames[705] = "Övre ryggens uppvärmning 1";
                globals.sNames[706] = "Stående rodd bakom ryggen";
                globals.sNames[801] = "Press uppåt";
                globals.sNames[802] = "Boxning";
                globals.sNames[803] = "Rodd med vridning";
                globals.sNames[804] = "Övre ryggens uppvärmning 2";
                globals.sNames[805] = "Armsträckning turvis";

                //Leopardi
                globals.sNames[901] = "Avslappning - Andningen";
                globals.sNames[902] = "Avslappning - Känslan";
                globals.sNames[903] = "Avslappning - Hållningen";

                //Rastas
                globals.sNames[1001] = "Knäböj, framlårstänjning";
                globals.sNames[1002] = "Höftrullning, axeltänjning";
                globals.sNames[1003] = "Stående press, sidotänjning";
                globals.sNames[1004] = "Boxning och armledsvridning";
                globals.sNames[1005] = "Ryggens uppvärmning, höfttänjning";
                globals.sNames[1006] = "Armlyft, tänjning av baken";

                globals.sNames[1101] = "Mindfulness - Inledning";
                globals.sNames[1102] = "Mindfulness - Kraftövning";
                globals.sNames[1103] = "Mindfulness - Fokusera på sinnena";
                globals.sNames[1104] = "Mindfulness - Tackövning";
                globals.sNames[1105] = "Mindfulness - Nej – Ja övning";
                globals.sNames[1106] = "Mindfulness - Leendets makt";
                globals.sNames[1107] = "Mindfulness - Väcka vänlighet";
                globals.sNames[1108] = "Mindfulness - Övningar";

                //Pitkäkorva
                globals.sNames[1201] = "Inledning";
                globals.sNames[1202] = "Stående med bra hållning";
                globals.sNames[1203] = "Arm- och tålyft";
                globals.sNames[1204] = "Ryggrotation";
                globals.sNames[1205] = "Sidoböjning";
                globals.sNames[1206] = "Vågen på ett ben";
                globals.sNames[1209] = "Benet åt sidan";
                globals.sNames[1212] = "Knäböj";

                //Uggla uusi
                globals.sNames[1301] = "Pausgymnastik Kick Off";
                globals.sNames[1302] = "Sittande arbete";
                globals.sNames[1303] = "Stående arbete";
                globals.sNames[1401] = "Uppvärmning 4:30";
                globals.sNames[1402] = "Uppvärmning 5:30";
                globals.sNames[1503] = "Ryggvridning";
                globals.sNames[1504] = "Tå- och hällyft";
                globals.sNames[1506] = "Arm tryck och dra";
                globals.sNames[1510] = "Nacksträckning";
                globals.sNames[1601] = "Huk och balans";
                globals.sNames[1605] = "Boxning";
                globals.sNames[1606] = "X-hopp";
                globals.sNames[1608] = "Lunge";
                globals.sNames[1609] = "Ryggens rörlighet 1";
                globals.sNames[1617] = "Bågskytten";

                break;


        }
    
    }

    /// <summary>
    /// Looks up Resources/ExImages/&lt;id&gt;_296x296 as a Sprite, e.g. id 1503 loads
    /// "ExImages/1503_296x296"; the "as" cast yields null if nothing is found or the asset is not a
    /// Sprite, and the button is then shown with no image.
    /// </summary>
    private Sprite LoadImage(int iImage)
    {
        return Resources.Load("ExImages/" + iImage.ToString() + "_296x296", typeof(Sprite)) as Sprite;
    }

    //Buttons
    private Button GetButton(int iButton)
    {
        // GameObject.Find only finds active objects, so each exButton1..50 must be active when
        // Start runs; a missing object makes GetComponent throw on null.
        return GameObject.Find("exButton" + iButton.ToString()).GetComponent<Button>();
    }

    /// <summary>
    /// Finds the child control whose name is the slot's button name plus a suffix, e.g. slot 7 with
    /// "Play" finds "exButton7Play".
    /// </summary>
    private Button GetButtonSub(int iButton, string sBtn)
    {
        // Writes the suffix to the Unity console on every call, which is 50 lines during Start.
        print(sBtn);
        return GameObject.Find("exButton" + iButton.ToString() + sBtn).GetComponent<Button>();
    }

    /// <summary>
    /// Maps a group number (1 to 14) and a 1-based slot position to an exercise id, returning 0 for
    /// any slot that should stay empty; LoadImages hides every slot that gets 0, and exClick stores
    /// the result as the selected video.
    /// </summary>
    public int GetExNumber(int iGroup, int iEx)
    {
        // Group 1 is the 100 block in order, e.g. GetExNumber(1, 4) returns 104 and GetExNumber(1,
        // 10) returns 0.
        if (iGroup == 1)
        {
            switch (iEx)
            {
                case 1:
                    return 101;
                case 2:
                    return 102;
                case 3:
                    return 103;
                case 4:
                    return 104;
                case 5:
                    return 105;
                case 6:
                    return 106;
                case 7:
                    return 107;
                case 8:
                    return 108;
                case 9:
                    return 109;
                default:
                    return 0;
            }
        }
        else if (iGroup == 2)
        {
            switch (iEx)
            {
                case 1:
                    return 201;
                case 2:
                    return 202;
                case 3:
                    return 203;
                case 4:
                    return 204;
                case 5:
                    return 205;
                case 6:
                    return 206;
                case 7:
                    return 207;
                case 8:
                    return 208;
                case 9:
                    return 209;
                case 10:
                    return 210;
                case 11:
                    return 211;
                case 12:
                    return 212;
                default:
                    return 0;
            }
        }
        else if (iGroup == 3)
        {
            switch (iEx)
            {
                case 1:
                    return 301;
                case 2:
                    return 302;
                case 3:
                    return 303;
                case 4:
                    return 304;
                case 5:
                    return 305;
                case 6:
                    return 306;
                case 7:
                    return 307;
                case 8:
                    return 308;
                default:
                    return 0;
            }
        }
        else if (iGroup == 4)
        {
            // Screen group 4 shows the 600 block, so group numbers and id hundreds do not line up:
            // GetExNumber(4, 2) is 602.
            switch (iEx)
            {
                case 1:
                    return 601;
                case 2:
                    return 602;
                case 3:
                    return 603;
                case 4:
                    return 604;
                case 5:
                    return 605;
                case 6:
                    return 606;
                case 7:
                    return 607;
                default:
                    return 0;
            }
        }
        else if (iGroup == 5)
        {
            // Screen group 5 shows the 400 block and group 6 the 500 block.
            switch (iEx)
            {
                case 1:
                    return 401;
                case 2:
                    return 402;
                case 3:
                    return 403;
                case 4:
                    return 404;
                case 5:
                    return 405;
                default:
                    return 0;
            }
        }
        else if (iGroup == 6)
        {
            switch (iEx)
            {
                case 1:
                    return 501;
                case 2:
                    return 502;
                case 3:
                    return 503;
                case 4:
                    return 504;
                default:
                    return 0;
            }
        }
        else if (iGroup == 7)
        {
            switch (iEx)
            {
                case 1:
                    return 1001;
                case 2:
                    return 1002;
                case 3:
                    return 1003;
                case 4:
                    return 1004;
                case 5:
                    return 1005;
                case 6:
                    return 1006;
                default:
                    return 0;
            }
        }
        else if (iGroup == 8)
        {
            // This group's ids skip numbers, so slot 7 maps to 1209 and slot 8 to 1212; slots are
            // contiguous even though ids are not.
            switch (iEx)
            {
                case 1:
                    return 1201;
                case 2:
                    return 1202;
                case 3:
                    return 1203;
                case 4:
                    return 1204;
                case 5:
                    return 1205;
                case 6:
                    return 1206;
                case 7:
                    return 1209;
                case 8:
                    return 1212;
                default:
                    return 0;
            }
        }
        else if (iGroup == 9)
        {
            // Group 9 uses the 1400 block.
            switch (iEx)
            {
                case 1:
                    return 1401;
                
                case 2:
                	// Slot 2 yields its id only after a fixed cutoff time has passed or when
                	// globals.bPersonalLicencing is false; otherwise it returns 0 and the slot is
                	// hidden.
                	if (System.DateTime.Now > new System.DateTime(2019, 5, 1) || globals.bPersonalLicencing == false)
                	{
                		return 1402;
                	}
                	else
                	{
						return 0;
                	}

                default:
                    return 0;
            }
        }
        else if (iGroup == 10)
        {
            // Group 10 uses the 1500 block; slots 3 and 4 are gated the same way as group 9's slot
            // 2, each with its own cutoff.
            switch (iEx)
            {
                case 1:
                    return 1503;
                case 2:
                    return 1504;
                
                case 3:
                	if (System.DateTime.Now > new System.DateTime(2019, 6, 1) || globals.bPersonalLicencing == false)
                	{
                    	return 1506;
                    }
                    else
                    {
                    	return 0;
                    }

                case 4:
                	if (System.DateTime.Now > new System.DateTime(2019, 9, 1) || globals.bPersonalLicencing == false)
                	{ 
                    	return 1510;
                    }
                    else
                    {
                    	return 0;
                    }

                default:
                    return 0;
            }
        }
        else if (iGroup == 11)
        {
            // Group 11 uses the 1600 block; slots 1 to 3 are always present, and slots 4 to 6 are
            // gated by their own cutoffs or by globals.bPersonalLicencing being false.
            switch (iEx)
            {
                case 1:
                    return 1601;
                
                case 2:
                    return 1605;
                
                case 3:
                    return 1606;
                
                case 4:
                	if (System.DateTime.Now > new System.DateTime(2019, 4, 1) || globals.bPersonalLicencing == false)
                	{ 
                    	return 1608;
                    }
                    else
                    {
                    	return 0;
                    }

                case 5:
                	if (System.DateTime.Now > new System.DateTime(2019, 7, 1) || globals.bPersonalLicencing == false)
                	{ 
                    	return 1609;
                    }
                    else
                    {
                    	return 0;
                    }

                case 6:
                	if (System.DateTime.Now > new System.DateTime(2019, 8, 1) || globals.bPersonalLicencing == false)
                	{ 
                    	return 1617;
                    }
                    else
                    {
                    	return 0;
                    }
                default:
                    return 0;
            }
        }
        else if (iGroup == 12)
        {
            // Group 12 spans two id blocks: slots 1 to 6 are 701 to 706 and slots 7 to 11 are 801
            // to 805, e.g. GetExNumber(12, 9) is 803.
            switch (iEx)
            {
                case 1:
                    return 701;
                case 2:
                    return 702;
                case 3:
                    return 703;
                case 4:
                    return 704;
                case 5:
                    return 705;
                case 6:
                    return 706;
                case 7:
                    return 801;
                case 8:
                    return 802;
                case 9:
                    return 803;
                case 10:
                    return 804;
                case 11:
                    return 805;
                default:
                    return 0;
            }
        }

        else if (iGroup == 13)
        {
            // Group 13 also joins two blocks, 901 to 903 in slots 1 to 3 and 1101 to 1108 in slots
            // 4 to 11.
            switch (iEx)
            {
                case 1:
                    return 901;
                case 2:
                    return 902;
                case 3:
                    return 903;
                case 4:
                    return 1101;
                case 5:
                    return 1102;
                case 6:
                    return 1103;
                case 7:
                    return 1104;
                case 8:
                    return 1105;
                case 9:
                    return 1106;
                case 10:
                    return 1107;
                case 11:
                    return 1108;
                default:
                    return 0;
            }
        }

        else if (iGroup == 14)
        {
            switch (iEx)
            {
                case 1:
                    return 1301;
                case 2:
                    return 1302;
                case 3:
                    return 1303;
                default:
                    return 0;
            }
        }
        else
        {
            // Any group outside 1 to 14, including 0, yields no exercises.
            return 0;
        }
    }

    /// <summary>
    /// Reports whether the video for an id is already stored locally, used to hide or show each
    /// slot's download badge.
    /// </summary>
    private bool DownloadCheck(int iVideo)
    {
        string sVideo = string.Empty;
        sVideo = iVideo.ToString() + ".mp4";
        string sPath;
        // Builds globals.sDataPath + "/" + id + ".mp4", e.g. id 1503 checks
        // "<sDataPath>/1503.mp4"; File.Exists returns false rather than throwing for missing or
        // invalid paths.
        sPath = globals.sDataPath + "/" + sVideo;
        if (File.Exists(sPath))
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Draws one group into the 50 slots; passing 0 redraws the current group without changing the
    /// selection, while a group from 1 to 14 also makes it the selected and saved group.
    /// </summary>
    public void LoadImages(int iExGroup)
    {
        int iNumber = 0;
        int iIndex = 0;

        //Scrollbar to left and top
        ScrollReset();

        // Leaves favourites mode, so later clicks resolve slot numbers through GetExNumber instead
        // of globals.iFavourites.
        globals.bFavouritesView = false;

        // The 0 case is used by Update when returning to state 3, so the grid is rebuilt while the
        // play overlay and saved group stay as they were.
        if (iExGroup == 0)
        {
            iExGroup = iSelectedGroup;
        }
        else
        {
            // A non-zero group must be 1 to 14 because it indexes the 14-element toggle arrays
            // below.
            iSelectedGroup = iExGroup;
            // Persisted so that Start can restore this group on the next launch.
            PlayerPrefs.SetInt("LastGroup", iSelectedGroup);
            // Both toggle sets are set so the two layouts show the same group.
            tglGroups[iSelectedGroup - 1].isOn = true;
            tglGroupsP[iSelectedGroup - 1].isOn = true;
            // Hides every play overlay; with 0 it returns before touching globals.iSelectedVideo.
            exClick(0);
        }



        // Every one of the 50 slots is visited, so slots beyond the group's size, and gated slots
        // inside it, are all hidden.
        for (iIndex = 1; iIndex <= 50; iIndex++)
        {
            iNumber = GetExNumber(iExGroup, iIndex);
            Button button = Buttons[iIndex - 1];

            // Slots that get 0 are hidden without resetting their sprite, label or badge; those
            // keep stale values until the slot is filled again.
            if (iNumber > 0)
            {
                button.image.sprite = LoadImage(iNumber);
                button.gameObject.SetActive(true);
                Labels[iIndex - 1].text = globals.sNames[iNumber];

                // The badge is hidden when the video file exists and shown when it is missing.
                if (DownloadCheck(iNumber))     //Ladattu koneeltä
                {
                    imgDownload[iIndex - 1].gameObject.SetActive(false);
                }
                else
                {
                    imgDownload[iIndex - 1].gameObject.SetActive(true);
                }
            }
            else
            {
                button.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the play overlay of 1-based slot iEx and hides the other 49, then records which video
    /// that slot stands for; 0 hides all overlays.
    /// </summary>
    public void exClick(int iEx)
    {
        int iIndex = 0;

        // Compares iIndex + 1 because overlays are stored 0-based while iEx is 1-based; an iEx
        // above 50 leaves all overlays hidden.
        for (iIndex = 0; iIndex < 50; iIndex++)
        {
            if (iIndex + 1 == iEx)
            {
                ButtonsPlay[iIndex].gameObject.SetActive(true);
            }
            else
            {
                ButtonsPlay[iIndex].gameObject.SetActive(false);
            }
        }

        // Returning here keeps globals.iSelectedVideo unchanged when only clearing the overlays.
        if (iEx == 0)
        {
            return;
        }

        // In favourites mode slot k shows globals.iFavourites[k-1], matching the order
        // ShowFavourites draws them in.
        if (globals.bFavouritesView)
        {
            globals.iSelectedVideo = globals.iFavourites[iEx - 1];
        }
        else
        {
            globals.iSelectedVideo = GetExNumber(iSelectedGroup, iEx);
        }
    }

    /// <summary>
    /// Re-shows the play overlay for the slot saved under "LastEx"; PlayerPrefs.GetInt returns 0
    /// when the key is missing, and then nothing is shown.
    /// </summary>
    public void ShowLastSelection()
    {
        // "LastEx" holds a slot position, not an exercise id, so after a group change it restores
        // the same position in the new group, and GetExNumber gives 0 there if that group has
        // fewer slots.
        int iLast = PlayerPrefs.GetInt("LastEx");

        if (iLast > 0)
        {
            hoverButtonsOn(iLast);
        }
    }

    /// <summary>
    /// Does what exClick does for a non-zero slot and also saves the slot under "LastEx"; iEx must
    /// be at least 1, since 0 would index globals.iFavourites at -1 in favourites mode.
    /// </summary>
    public void hoverButtonsOn(int iEx)
    {
        int iIndex = 0;

        for (iIndex = 0; iIndex < 50; iIndex++)
        {
            if (iIndex + 1 == iEx)
            {
                ButtonsPlay[iIndex].gameObject.SetActive(true);
            }
            else
            {
                ButtonsPlay[iIndex].gameObject.SetActive(false);
            }
        }

        // The same slot-to-video rule as exClick, so hovering and clicking agree on
        // globals.iSelectedVideo.
        if (globals.bFavouritesView)
        {
            globals.iSelectedVideo = globals.iFavourites[iEx - 1];
        }
        else
        {
            globals.iSelectedVideo = GetExNumber(iSelectedGroup, iEx);
        }

        // Saved after the selection so ShowLastSelection can replay it on the next language
        // change.
        PlayerPrefs.SetInt("LastEx", iEx);
    }

    /// <summary>
    /// Hides all 50 play overlays without changing globals.iSelectedVideo or "LastEx".
    /// </summary>
    public void hoverButtonsOff()
    {
        int iIndex = 0;

        for (iIndex = 0; iIndex < 50; iIndex++)
        {
            ButtonsPlay[iIndex].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Draws globals.iFavourites into the grid in list order and hides the remaining slots;
    /// bRefreshOnly true keeps the current play overlay, false clears it.
    /// </summary>
    public void ShowFavourites(bool bRefreshOnly)
    {
        int iIndex = 0;
        int iNumber = 0;

        //Scrollbar to top left
        ScrollReset();

        // Clearing happens before the mode flag is set; exClick(0) returns before reading that
        // flag, so the order does not change its result.
        if (!bRefreshOnly)
        {
            exClick(0);
        }

        // From here on, slot k resolves to globals.iFavourites[k-1] in exClick and hoverButtonsOn.
        globals.bFavouritesView = true;

        // globals.iFavCount must not exceed 50, the number of cached slots; with a count of 0 this
        // loop does nothing and every slot is hidden below.
        for (iIndex = 0; iIndex < globals.iFavCount; iIndex++)
        {
            iNumber = globals.iFavourites[iIndex];
            Button button = Buttons[iIndex];


            button.image.sprite = LoadImage(iNumber);
            button.gameObject.SetActive(true);
            Labels[iIndex].text = globals.sNames[iNumber];

            if (DownloadCheck(iNumber))     //Ladattu koneeltä
            {
                imgDownload[iIndex].gameObject.SetActive(false);
            }
            else
            {
                imgDownload[iIndex].gameObject.SetActive(true);
            }

        }

        // Continues from where the fill loop stopped, e.g. with 3 favourites slots 0 to 2 are
        // filled and 3 to 49 are hidden.
        for (iIndex = iIndex; iIndex < 50; iIndex++)
        {
            Button button = Buttons[iIndex];
            button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws the favourites grid only while favourites mode is active and then hides every play
    /// overlay; unlike ShowFavourites it neither resets the scroll position nor sets the mode flag.
    /// </summary>
    public void RefreshFavourites()
    {
        int iIndex = 0;
        int iNumber = 0;

        // Outside favourites mode the grid shows a group, and drawing favourites here would
        // replace it.
        if (!globals.bFavouritesView)
        {
            return;
        }


        for (iIndex = 0; iIndex < globals.iFavCount; iIndex++)
        {
            iNumber = globals.iFavourites[iIndex];
            Button button = Buttons[iIndex];


            button.image.sprite = LoadImage(iNumber);
            button.gameObject.SetActive(true);
            Labels[iIndex].text = globals.sNames[iNumber];

            if (DownloadCheck(iNumber))     //Ladattu koneeltä
            {
                imgDownload[iIndex].gameObject.SetActive(false);
            }
            else
            {
                imgDownload[iIndex].gameObject.SetActive(true);
            }

        }

        for (iIndex = iIndex; iIndex < 50; iIndex++)
        {
            Button button = Buttons[iIndex];
            button.gameObject.SetActive(false);
        }

        // Hidden because a slot number may now point to a different favourite than the one its
        // overlay was shown for.
        hoverButtonsOff();
    }


    /// <summary>
    /// Caches all slot and toggle components by scene name and restores the saved group; the grid
    /// itself is first drawn by Update once the language differs from iLanguagePrev.
    /// </summary>
    void Start()
    {
        int iIndex = 0;

        //Init items
        for (iIndex = 0; iIndex < 50; iIndex++)
        {
            // Slot objects are named with 1-based numbers, so index i is matched with names ending
            // in i + 1.
            Buttons[iIndex] = GetButton(iIndex + 1);
            ButtonsPlay[iIndex] = GetButtonSub(iIndex + 1, "Play");

            // Each lookup assumes the named object is active and carries the component; otherwise
            // GetComponent throws on null and the rest of Start does not run.
            Labels[iIndex] = GameObject.Find("ExLabel" + (iIndex + 1).ToString()).GetComponent<Text>();
            imgDownload[iIndex] = GameObject.Find("imgDownload" + (iIndex + 1).ToString()).GetComponent<Image>();
            LabelsPlay[iIndex] = GameObject.Find("exButtonPlayLabel" + (iIndex + 1).ToString()).GetComponent<Text>();

            LabelsFav[iIndex] = GameObject.Find("exButtonFavLabel" + (iIndex + 1).ToString()).GetComponent<Text>();
            
            LabelsRmFav[iIndex] = GameObject.Find("exButtonRmFavLabel" + (iIndex + 1).ToString()).GetComponent<Text>();
        }

        // Fourteen toggles in each layout, matching the 14 groups that GetExNumber knows.
        for (iIndex = 0; iIndex < 14; iIndex++)
        {
            tglGroups[iIndex] = GameObject.Find("exGroupL" + (iIndex + 1).ToString()).GetComponent<Toggle>();
            tglGroupsP[iIndex] = GameObject.Find("exGroupP" + (iIndex + 1).ToString()).GetComponent<Toggle>();
        }

        // Set after every lookup above has succeeded, so the flag is only raised once the cached
        // arrays are complete.
        globals.bInitReady = true;
        // PlayerPrefs.GetInt returns 0 when "LastGroup" was never saved, and that case falls back
        // to group 1.
        iLastGroup = PlayerPrefs.GetInt("LastGroup");

        if (iLastGroup == 0)
        {
            iSelectedGroup = 1;
        }
        else
        {
            iSelectedGroup = iLastGroup;
        }

        // The screen always opens in group mode, whatever mode was active before.
        globals.bFavouritesView = false;
        
    }


    //Kun ohjelma on käynnistetty ja sitä ollaan jo selattu ja sen jälkeen siirrytään härveleihin, niin sitten voi näkyä
    //väärä kieli.
    private void Update()
    {
        //Settings

        if (iLanguagePrev != globals.iSettingsLanguage)
        {
            // Runs on the first frame whenever the language setting is not 0, because
            // iLanguagePrev starts at 0, and again after every change.
            SetNames();
            iLanguagePrev = globals.iSettingsLanguage;

            // Re-asserts the selected group on both toggle sets before the grid is redrawn.
            tglGroups[iSelectedGroup - 1].isOn = true;
            tglGroupsP[iSelectedGroup - 1].isOn = true;

            // Passing the group number rather than 0 also clears the play overlays and leaves
            // favourites mode, so a language change while favourites are shown returns to the
            // group view.
            LoadImages(iSelectedGroup);
            // Runs after LoadImages because LoadImages has just hidden every overlay; this brings
            // back the overlay saved under "LastEx".
            ShowLastSelection();

            int iIndex = 0;

            //Tässä muutoksia, toinen selosteisiin toinen lempisiin ja toinen poistuu lempiä
            for (iIndex = 0; iIndex < 50; iIndex++)
            {
                // Captions are uppercased before display; for any language other than 1, 2 or 3
                // the captions keep their previous text.
                if (globals.iSettingsLanguage == 1)
                {
                    LabelsPlay[iIndex].text = "Aloita video".ToUpper();
                    LabelsFav[iIndex].text = "Lisää suosikkeihin".ToUpper();
                    LabelsRmFav[iIndex].text = "Poista suosikeista".ToUpper();
                }
                if (globals.iSettingsLanguage == 2)
                {
                    LabelsPlay[iIndex].text = "Start video".ToUpper();
                    LabelsFav[iIndex].text = "Add to favourites".ToUpper();
                    LabelsRmFav[iIndex].text = "Remove from  favourites".ToUpper();
                }
                if (globals.iSettingsLanguage == 3)
                {
                    LabelsPlay[iIndex].text = "Starta videon".ToUpper();
                    LabelsFav[iIndex].text = "Till favoriter".ToUpper();
                    LabelsRmFav[iIndex].text = "Bort från favoriter".ToUpper();
                }
            }
        }

        // Only a change of globals.iProgramState is acted on; the new value is recorded whether or
        // not a redraw happens.
        if (iProgramStatePrev != globals.iProgramState)
        {
            // A redraw happens only on the change from state 7 to state 3, not on other
            // transitions into 3 such as the first frame.
            if (iProgramStatePrev == 7 && globals.iProgramState == 3)   //Palattin favoriteista, inittas muuten kun aukaisee ekaa kertaa
            {
                if (globals.bFavouritesView)
                {
                    ShowFavourites(true);
                }
                else
                {
                    // Redraws the current group without re-saving it or clearing the play overlay,
                    // while the favourites branch above redraws with bRefreshOnly true for the
                    // same reason.
                    LoadImages(0);
                }
            }

            // Recorded after the check so the next frame compares against this state.
            iProgramStatePrev = globals.iProgramState;
        }

    }

}
