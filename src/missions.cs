/*
 * Tracks a three-stage objective list for the current level. Each stage has its own waypoint array
 * and a countdown that starts at the array length. Waypoint_1, Waypoint_2 and Waypoint_3 each
 * consume one waypoint, walking their array from the last index down to zero. When a stage's count
 * hits zero, the next stage's icon, label and last waypoint are shown. ZnicVejce counts down a
 * separate egg total and then forwards to a stage method chosen by the waypoint's name. After
 * every change, updateLabels rewrites the label texts, picking localized strings by level name and
 * appending a remaining count.
 */
using UnityEngine;

public class missions : MonoBehaviour {

	/// <summary>
	/// Objective labels, one per stage; Start indexes elements 0 to 2, so at least three are
	/// required, and only element 0 is visible at first.
	/// </summary>
	public UILabel[] labely;
	/// <summary>
	/// Stage icons, indexed like labely; each stage change switches off the finished stage's icon
	/// and switches on the next one.
	/// </summary>
	public GameObject[] ikony;
	/// <summary>
	/// Waypoints for each stage, visited from the last element down to element zero.
	/// </summary>
	public Waypoint[] waypointy1;
	public Waypoint[] waypointy2;
	public Waypoint[] waypointy3;
	/// <summary>
	/// Remaining waypoints per stage, also used as array indexes. Example: with 3 entries, counter1
	/// starts at 3, and the first Waypoint_1 call leaves 2, hiding element 2 and showing element 1.
	/// </summary>
	private int counter1;
	private int counter2;
	private int counter3;
	private bool done;
	public Animation ObjectivesButtonAnim;
	private string levelName;
	public AudioClip zvukMise;

	/// <summary>
	/// Remaining egg count; Start sets it only for three level names, so on every other level it
	/// stays 0.
	/// </summary>
	private int eggs;
	void Start  () 
	{
		// Counters and levelName must be set before the updateLabels call at the end, which reads
		// them.
		counter1 = waypointy1.Length;
		counter2 = waypointy2.Length;
		counter3 = waypointy3.Length;
		// The scene name drives every per-level branch in this class, so the string literals here
		// have to match scene names exactly.
		levelName = Application.loadedLevelName;
		ikony [0].SetActive (true);
		ikony [1].SetActive (false);
		ikony [2].SetActive (false);

		labely [0].gameObject.SetActive (true);
		labely [1].gameObject.SetActive (false);
		labely [2].gameObject.SetActive (false);
			
			
		// Levels whose first objective counts eggs; updateLabels shows eggs instead of counter1
		// for these same three names.
		if (levelName == "12_houby5,1") 
		{
			eggs = 5;			
		}
		else if (levelName == "14_poust 2,1") 
		{
			eggs = 2;			
		}
		else if (levelName == "14_poust 2,2") 
		{
			eggs = 2;			
		}
		updateLabels ();

		
	}

	/// <summary>
	/// Picks localized texts for the current level name and writes them into the labels. A level
	/// may fill one, two or three labels, and any label it skips keeps its previous text. Where a
	/// count is appended, it is counter1 or eggs; for example, counter1 = 2 gives the text followed
	/// by " (2)". A level name not listed here changes nothing.
	/// </summary>
	private void  updateLabels ()
	{


	if (levelName == "1_zakladna vesmir") 
	{
		labely [0].text = LocalizationManager.Instance.GetText (140);
		labely [1].text = LocalizationManager.Instance.GetText (141);
		labely [2].text = LocalizationManager.Instance.GetText (142);
	}
	else if (levelName == "2_houby1") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (143) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (144);
	} 
	else if (levelName == "3_houby2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (145);
		labely [1].text = LocalizationManager.Instance.GetText (146);
		labely [2].text = LocalizationManager.Instance.GetText (147);
			
	}
	else if (levelName == "4_houby3,1")
	{

		labely [0].text = LocalizationManager.Instance.GetText (148) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (149);
			
	}
	else if (levelName == "4_houby3,2")
	{
		labely [0].text = LocalizationManager.Instance.GetText (150) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (151);
			
	}
	else if (levelName == "4_houby3,3")
	{
		labely [0].text = LocalizationManager.Instance.GetText (152) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (153);
			
	}
	
	else if (levelName == "5_jeskyne")
	{
		labely [0].text = LocalizationManager.Instance.GetText (154) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (155);
			
	}

	else if (levelName == "6_skalnata krajina 1") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (156);
	} 
	else if (levelName == "6_skalnata krajina 2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (157);
		labely [1].text = LocalizationManager.Instance.GetText (158);
		labely [2].text = LocalizationManager.Instance.GetText (159);
			
	}else if (levelName == "7_skalnata krajina 1")
	{

		labely [0].text = LocalizationManager.Instance.GetText (160);
		labely [1].text = LocalizationManager.Instance.GetText (161);
		labely [2].text = LocalizationManager.Instance.GetText (162);
			
	} 
	else if (levelName == "7_skalnata krajina 2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (163);
	}
	else if (levelName == "8_les-skaly-jeskyne")
	{
		labely [0].text = LocalizationManager.Instance.GetText (164);
		labely [1].text = LocalizationManager.Instance.GetText (165);
		labely [2].text = LocalizationManager.Instance.GetText (166);
			
	}

	else if (levelName == "9_les-skaly-zakladna 1") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (167);
		labely [1].text = LocalizationManager.Instance.GetText (168);
		labely [2].text = LocalizationManager.Instance.GetText (169);
			
	} 
	else if (levelName == "9_les-skaly-zakladna 2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (170);
		labely [1].text = LocalizationManager.Instance.GetText (171);
		labely [2].text = LocalizationManager.Instance.GetText (172);
			
	} 
	else if (levelName == "9_les-skaly-zakladna 3")
	{
		labely [0].text = LocalizationManager.Instance.GetText (173) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (174);
		labely [2].text = LocalizationManager.Instance.GetText (221);
			
	}
	else if (levelName == "10_houby4,1")
	{
		labely [0].text = LocalizationManager.Instance.GetText (175) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (176);
			
	} 
	else if (levelName == "10_houby4,2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (177) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (178);
			
	}else if (levelName == "11_houby6,1") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (179) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (180);
			
	} 
	else if (levelName == "11_houby6,2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (181) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (182);
			
	} 
	else if (levelName == "12_houby5,1")
	{
		// The egg levels append eggs rather than counter1.
		labely [0].text = LocalizationManager.Instance.GetText (183) + " (" + eggs + ")";
		labely [1].text = LocalizationManager.Instance.GetText (184);
	}

	else if (levelName == "12_houby5,2")
	{
		labely [0].text = LocalizationManager.Instance.GetText (185);
		labely [1].text = LocalizationManager.Instance.GetText (186);
			
	}
	else if (levelName == "13_poust 1")
	{
		labely [0].text = LocalizationManager.Instance.GetText (187) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (188);
			
	} 
	else if (levelName == "14_poust 2,1")
	{

		labely [0].text = LocalizationManager.Instance.GetText (189) + " (" + eggs + ")";
		labely [1].text = LocalizationManager.Instance.GetText (190);
			
	} 
	else if (levelName == "14_poust 2,2") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (191) + " (" + eggs + ")";
		labely [1].text = LocalizationManager.Instance.GetText (192);
			
	} 
	else if (levelName == "15_poust 3,1")
	{
		labely [0].text = LocalizationManager.Instance.GetText (193) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (194);
			
	} 
	else if (levelName == "15_poust 3,2")
	{
		labely [0].text = LocalizationManager.Instance.GetText (195) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (196);
			
	} 
	else if (levelName == "16_lava 1") 
	{

		labely [0].text = LocalizationManager.Instance.GetText (197);
	} 
	else if (levelName == "16_lava 2") 
	{
		labely [0].text = LocalizationManager.Instance.GetText (198) + " (" + counter1 + ")";
		labely [1].text = LocalizationManager.Instance.GetText (199);
	}
	}
	/// <summary>
	/// Handles an egg being destroyed: decrements eggs, and when eggs reaches 0 on the two named
	/// levels, it moves the visible icon, label and waypoint on to the next stage. It then
	/// refreshes the labels and forwards to the stage method chosen by the waypoint's name prefix;
	/// that method counts the waypoint and refreshes the labels again. A name with none of the
	/// three prefixes only changes the egg count. waypoint must be non-null, because its name is
	/// read.
	/// </summary>
	public void ZnicVejce (GameObject waypoint) 
	{
		eggs--;
		if (eggs == 0) 
		{
			if (levelName == "11_houby6") 
			{
				waypointy1[0].GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Off;
				ikony [0].SetActive (false);
				ikony [1].SetActive (true);
				labely [1].gameObject.SetActive (true);
				waypointy2[counter2-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
			}
				
			else if(levelName == "13_poust 1")
			{
				
				waypointy2[0].GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Off;
				ikony [2].SetActive (true);
				ikony [1].SetActive (false);
				labely [2].gameObject.SetActive (true);
				waypointy3[counter3-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
			}
		}
		updateLabels ();

		// The prefix picks the stage, so an egg's linked waypoint must be named starting with
		// 1_Way, 2_Way or 3_Way to be counted.
		if (waypoint.name.StartsWith ("1_Way"))
		{
			
			Waypoint_1();
		} 
		else if (waypoint.name.StartsWith ("2_Way"))
		{
			Waypoint_2();
		} 
		else if (waypoint.name.StartsWith ("3_Way"))
		{
			Waypoint_3();
		} 
	}
	void zmenDone()
	{
		done = false;
	}

	/// <summary>
	/// Counts one reached stage-1 waypoint. The button animation and the clip play on every call,
	/// which needs an AudioSource on this object. Calls must not outnumber the entries in
	/// waypointy1, because the counter is used directly as an array index.
	/// </summary>
	public void Waypoint_1 () 
	{
		ObjectivesButtonAnim.Play ();
		counter1 --;
		GetComponent<AudioSource>().PlayOneShot(zvukMise);
		// Stage 1 is finished: stage 2 is opened if it has waypoints; otherwise a string is only
		// logged.
		if (counter1 == 0) 
		{
			

			if (counter2 > 0) 
			{
				ikony [0].SetActive (false);
				ikony [1].SetActive (true);
				labely [1].gameObject.SetActive (true);

				// On this egg level the stage-1 waypoints are left untouched, both here and in the
				// step branch below.
				if (levelName != "12_houby5,1") 
				{
					for (int i = 0;i < waypointy1.Length;i++)
					{ 
						
						waypointy1[i].gameObject.SetActive (false);
						waypointy1[i].gameObject.GetComponent<Waypoint> ().enabled = false;
					}

				}

				// Stage 2 starts at its last element, matching the descending walk.
				waypointy2[counter2-1].gameObject.SetActive (true);
				waypointy2[counter2-1].gameObject.GetComponent<Waypoint> ().enabled = true;
				waypointy2[counter2-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
			}
			else 
			{ 
				print ("konec");
			}
		}
		
		else 
		{
			// Hides the waypoint just reached (index counter1 after the decrement) and shows the
			// next lower one. Example: counter1 goes from 3 to 2, so element 2 is hidden and
			// element 1 is shown.
			if (levelName != "12_houby5,1") 
			{
				waypointy1[counter1].gameObject.SetActive (false);
				waypointy1[counter1].gameObject.GetComponent<Waypoint> ().enabled = false;
				waypointy1[counter1-1].gameObject.SetActive (true);
				waypointy1[counter1-1].gameObject.GetComponent<Waypoint> ().enabled = true;
				waypointy1[counter1-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
			}

		}
		// Refreshes the labels so any text showing counter1 drops with it.
		updateLabels ();
	}

	/// <summary>
	/// Same pattern as Waypoint_1 for stage 2, handing over to stage 3 when done. It also logs the
	/// new counter2, and on completion it always hides every stage-2 waypoint, with no level
	/// exception.
	/// </summary>
	public void Waypoint_2 () 
	{
		ObjectivesButtonAnim.Play ();
		counter2 --;
		GetComponent<AudioSource>().PlayOneShot(zvukMise);
		print (counter2);
		if (counter2 == 0)
		{
			

			if (counter3 > 0)
			{
				
				// Only icons 1 and 2 change here; labely[0] and labely[1] stay visible.
				ikony [2].SetActive (true);
				ikony [1].SetActive (false);
				labely [2].gameObject.SetActive (true);
				for (int i = 0;i < waypointy2.Length;i++)
				{ 
					
					waypointy2[i].gameObject.SetActive (false);
					waypointy2[i].gameObject.GetComponent<Waypoint> ().enabled = false;
				}

				waypointy3[counter3-1].gameObject.SetActive (true);
				waypointy3[counter3-1].gameObject.GetComponent<Waypoint> ().enabled = true;
				waypointy3[counter3-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
			}
			else 
			{ 
				print ("konec");
			}
		}
		
		else 
		{
			// Same descending step as stage 1: element counter2 is hidden and element counter2 - 1
			// is shown.
			waypointy2[counter2].gameObject.SetActive (false);
			waypointy2[counter2].gameObject.GetComponent<Waypoint> ().enabled = false;
			waypointy2[counter2-1].gameObject.SetActive (true);
			waypointy2[counter2-1].gameObject.GetComponent<Waypoint> ().enabled = true;
			waypointy2[counter2-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
		}
		updateLabels ();
	}

	/// <summary>
	/// Counts a stage-3 waypoint; this is the last stage, so reaching zero only logs and opens
	/// nothing further.
	/// </summary>
	public void Waypoint_3 () 
	{
		ObjectivesButtonAnim.Play ();
		counter3 --;
		GetComponent<AudioSource>().PlayOneShot(zvukMise);

		if (counter3 == 0) 
		{
			print ("konec");
		}
		
		else 
		{
			// Hides the reached waypoint and shows the next lower one, as in the other stages.
			waypointy3[counter3].gameObject.SetActive (false);
			waypointy3[counter3].gameObject.GetComponent<Waypoint> ().enabled = false;
			waypointy3[counter3-1].gameObject.SetActive (true);
			waypointy3[counter3-1].gameObject.GetComponent<Waypoint> ().enabled = true;
			waypointy3[counter3-1].GetComponent<Waypoint> ().DisplayStyle = Waypoint.Display.Normal;
		}
		// updateLabels prints only counter1 or eggs, never counter3.
		updateLabels ();
	}
}
