/*
 * Runs a build menu for three building lines, Mille, Mine and Wood, each with three levels, and
 * keeps all of its state in PlayerPrefs. Public button handlers such as Mille2 or wood3 compare
 * four stored resources against a fixed cost. On success they deduct the cost, close the panel and
 * write the building's level key; on failure they show yokyok. Every frame, Update reads the three
 * level keys, hides the buy buttons up to that level, shows the matching building model and
 * rewrites that level's income into the gelir key. Other scripts see these changes only through
 * the same PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buildings : MonoBehaviour
{
    /// <summary>
    /// Each text shows its stored gelir value with a leading plus; it is refreshed only while the
    /// matching level key is 1, 2 or 3.
    /// </summary>
    public Text milekazanc;
    public Text minekazanc;
    public Text woodkazanc;

    public GameObject BuildPanel;
    public GameObject BuildButton;
    public GameObject CloseButton;
    /// <summary>
    /// Activated by any purchase handler whose cost check fails; nothing in this class deactivates
    /// it.
    /// </summary>
    public GameObject yokyok;
    /// <summary>
    /// Buy buttons per building and level; Update deactivates every button at or below the stored
    /// level, so the buttons for levels already bought stay hidden.
    /// </summary>
    [Header("BUTTONS")]
    public GameObject milebuton1;
    public GameObject milebuton2;
    public GameObject milebuton3;
    public GameObject minebuton1;
    public GameObject minebuton2;
    public GameObject minebuton3;
    public GameObject woodbuton1;
    public GameObject woodbuton2;
    public GameObject woodbuton3;
    /// <summary>
    /// One model per level; Update activates the one for the stored level and deactivates the lower
    /// ones.
    /// </summary>
    [Header("BUILDINGS")]
    public GameObject Mille01;
    public GameObject Mille02;
    public GameObject Mille03;
    public GameObject Mine01;
    public GameObject Mine02;
    public GameObject Mine03;
    public GameObject Wood01;
    public GameObject Wood02;
    public GameObject Wood03;
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.GetInt("KingdomPoint");
        PlayerPrefs.GetInt("et");
        PlayerPrefs.GetInt("wood");
        PlayerPrefs.GetInt("iron");
    }

    // Update is called once per frame
    void Update()
    {
       
        // Each level block is a separate if, but a key holds one value, so at most one block per
        // building runs in a frame. A level of 0, or any value above 3, matches no block and
        // leaves the scene's objects as they are.
        if (PlayerPrefs.GetInt("milelevel") == 1)
        {
                
            milebuton1.gameObject.SetActive(false);
            Mille01.gameObject.SetActive(true);
            // The text is set from the value read before the SetInt below. On the first frame
            // after an upgrade it shows the previous level's income, and the new figure appears a
            // frame later: going from level 1 to 2 shows +2 once, then +10.
            milekazanc.text = "+"+PlayerPrefs.GetInt("milegelir").ToString();
            // Written every frame, so these constants fix the income per level: Mille 2/10/15,
            // Mine 2/6/10, Wood 2/8/12.
            PlayerPrefs.SetInt("milegelir",  2);
                
        }

        // Same pattern for Mine at level 1: hide its first button, show Mine01, and set minegelir
        // to 2.
        if (PlayerPrefs.GetInt("minelevel") == 1)
        {
            minebuton1.gameObject.SetActive(false);
            Mine01.gameObject.SetActive(true);
            minekazanc.text = "+" + PlayerPrefs.GetInt("minegelir").ToString();
            PlayerPrefs.SetInt("minegelir", 2);
            
            
        }
        // Wood level 1 likewise hides woodbuton1, shows Wood01 and fixes woodgelir at 2.
        if (PlayerPrefs.GetInt("woodlevel") == 1)
        {
            
            woodbuton1.gameObject.SetActive(false);
            Wood01.gameObject.SetActive(true);
            woodkazanc.text = "+" + PlayerPrefs.GetInt("woodgelir").ToString();
            PlayerPrefs.SetInt("woodgelir", 2);
            
        }

        // Level 2 also hides the level 1 button and turns off Mille01, so only Mille02 stays
        // visible.
        if (PlayerPrefs.GetInt("milelevel") == 2)
        {
            milebuton1.gameObject.SetActive(false);
            milebuton2.gameObject.SetActive(false);
            Mille02.gameObject.SetActive(true);
            Mille01.gameObject.SetActive(false);
            
            milekazanc.text = "+" + PlayerPrefs.GetInt("milegelir").ToString();
            PlayerPrefs.SetInt("milegelir", 10);
            

        }
        // Mine level 2 swaps Mine01 for Mine02 and lowers the per-level step to 6.
        if (PlayerPrefs.GetInt("minelevel") == 2)
        {
            minebuton1.gameObject.SetActive(false);
            minebuton2.gameObject.SetActive(false);
            Mine01.gameObject.SetActive(false);
            Mine02.gameObject.SetActive(true);
           
            minekazanc.text = "+" + PlayerPrefs.GetInt("minegelir").ToString();
            PlayerPrefs.SetInt("minegelir", 6);


        }
        // Wood level 2 swaps Wood01 for Wood02 with income 8.
        if (PlayerPrefs.GetInt("woodlevel") == 2)
        {
            
            woodbuton1.gameObject.SetActive(false);
            woodbuton2.gameObject.SetActive(false);
            Wood01.gameObject.SetActive(false);
            Wood02.gameObject.SetActive(true);
            
            woodkazanc.text = "+" + PlayerPrefs.GetInt("woodgelir").ToString();
            PlayerPrefs.SetInt("woodgelir", 8);
            

        }

        // Level 3 hides all three buttons and both earlier models before showing Mille03.
        if (PlayerPrefs.GetInt("milelevel") == 3)
        {
            milebuton1.gameObject.SetActive(false);
            milebuton2.gameObject.SetActive(false);
            milebuton3.gameObject.SetActive(false);
            Mille02.gameObject.SetActive(false);
            Mille01.gameObject.SetActive(false);
            Mille03.gameObject.SetActive(true);
           
            milekazanc.text = "+" + PlayerPrefs.GetInt("milegelir").ToString();
            PlayerPrefs.SetInt("milegelir", 15);
          

        }
        // Mine level 3 follows the same pattern with income 10.
        if (PlayerPrefs.GetInt("minelevel") == 3)
        {
            minebuton1.gameObject.SetActive(false);
            minebuton2.gameObject.SetActive(false);
            minebuton3.gameObject.SetActive(false);
            Mine01.gameObject.SetActive(false);
            Mine02.gameObject.SetActive(false);
            Mine03.gameObject.SetActive(true);
            
            minekazanc.text = "+" + PlayerPrefs.GetInt("minegelir").ToString();
            PlayerPrefs.SetInt("minegelir",10);
            

        }
        // Wood level 3 follows the same pattern with income 12.
        if (PlayerPrefs.GetInt("woodlevel") == 3)
        {
            
            woodbuton1.gameObject.SetActive(false);
            woodbuton2.gameObject.SetActive(false);
            woodbuton3.gameObject.SetActive(false);
            Wood01.gameObject.SetActive(false);
            Wood02.gameObject.SetActive(false);
            Wood03.gameObject.SetActive(true);
           
            woodkazanc.text = "+" + PlayerPrefs.GetInt("woodgelir").ToString();
            PlayerPrefs.SetInt("woodgelir", 12);
           

        }

    }
    public void Mille1()
    {
        // Every comparison is strict, so holding exactly the cost fails. With et 250, wood 300,
        // iron 100 and KingdomPoint 1000 this takes the else branch; one more of each passes.
        // Unset keys read as 0.
        if (PlayerPrefs.GetInt("et") > 250 && PlayerPrefs.GetInt("wood") > 300 && PlayerPrefs.GetInt("iron") > 100 && PlayerPrefs.GetInt("KingdomPoint") > 1000)
        {
            // On success the panel and close button are hidden and the build button is shown, the
            // same end state as CloseMenu.
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 250);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 300);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 100);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 1000);
            // Sets the level to a fixed value rather than incrementing it; Update applies the
            // model and button changes on the next frame.
            PlayerPrefs.SetInt("milelevel", 1);
        }
        else
        {
            // On failure nothing is deducted and the panel stays open with yokyok shown.
            yokyok.gameObject.SetActive(true);
        }
    }
    public void Mille2()
    {
        // Level 2 asks for more than 500 et, 600 wood, 300 iron and 5000 KingdomPoint. The handler
        // writes milelevel 2 whatever the current level is.
        if (PlayerPrefs.GetInt("et") > 500 && PlayerPrefs.GetInt("wood") > 600 && PlayerPrefs.GetInt("iron") > 300 && PlayerPrefs.GetInt("KingdomPoint") > 5000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 500);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 600);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 300);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 5000);
            PlayerPrefs.SetInt("milelevel", 2);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void Mille3()
    {
        // Level 3 needs more than 1000 et, 1500 wood, 500 iron and 10000 KingdomPoint.
        if (PlayerPrefs.GetInt("et") > 1000 && PlayerPrefs.GetInt("wood") > 1500 && PlayerPrefs.GetInt("iron") > 500 && PlayerPrefs.GetInt("KingdomPoint") > 10000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 1000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 1500);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 500);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 10000);
            PlayerPrefs.SetInt("milelevel", 3);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void Mine1()
    {
        // Mine costs lean on et: level 1 needs more than 2500 et but only more than 500 wood.
        if (PlayerPrefs.GetInt("et") > 2500 && PlayerPrefs.GetInt("wood") > 500 && PlayerPrefs.GetInt("iron") > 300 && PlayerPrefs.GetInt("KingdomPoint") > 5000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 2500);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 500);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 300);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 5000);
            // Writes only minelevel; minegelir is set by Update.
            PlayerPrefs.SetInt("minelevel", 1);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void Mine2()
    {
        // Mine level 2 thresholds are 5000 et, 1000 wood, 500 iron and 8000 KingdomPoint, all
        // exclusive.
        if (PlayerPrefs.GetInt("et") > 5000 && PlayerPrefs.GetInt("wood") > 1000 && PlayerPrefs.GetInt("iron") > 500 && PlayerPrefs.GetInt("KingdomPoint") > 8000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 5000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 1000);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 500);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 8000);
            PlayerPrefs.SetInt("minelevel", 2);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void Mine3()
    {
        // Mine level 3 is the most expensive handler here, needing more than 15000 KingdomPoint.
        if (PlayerPrefs.GetInt("et") > 8000 && PlayerPrefs.GetInt("wood") > 2500 && PlayerPrefs.GetInt("iron") > 1000 && PlayerPrefs.GetInt("KingdomPoint") > 15000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 8000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 2500);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 1000);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 15000);
            PlayerPrefs.SetInt("minelevel", 3);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// These handlers are lowercase wood1 to wood3, and UI events bound by method name must use
    /// that exact spelling.
    /// </summary>
    public void wood1()
    {
        // Wood level 1 costs more et (1000) than wood (250).
        if (PlayerPrefs.GetInt("et") > 1000 && PlayerPrefs.GetInt("wood") > 250 && PlayerPrefs.GetInt("iron") > 150 && PlayerPrefs.GetInt("KingdomPoint") > 1000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 1000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 250);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 150);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 1000);
            PlayerPrefs.SetInt("woodlevel", 1);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void wood2()
    {
        // Wood level 2 thresholds: et 2000, wood 500, iron 300 and KingdomPoint 4000.
        if (PlayerPrefs.GetInt("et") > 2000 && PlayerPrefs.GetInt("wood") > 500 && PlayerPrefs.GetInt("iron") > 300 && PlayerPrefs.GetInt("KingdomPoint") > 4000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 2000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 500);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 300);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 4000);
            PlayerPrefs.SetInt("woodlevel", 2);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    public void wood3()
    {
        // Wood level 3 thresholds: et 4000, wood 800, iron 600 and KingdomPoint 8000.
        if (PlayerPrefs.GetInt("et") > 4000 && PlayerPrefs.GetInt("wood") > 800 && PlayerPrefs.GetInt("iron") > 600 && PlayerPrefs.GetInt("KingdomPoint") > 8000)
        {
            BuildPanel.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);
            BuildButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") - 4000);
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") - 800);
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") - 600);
            PlayerPrefs.SetInt("KingdomPoint", PlayerPrefs.GetInt("KingdomPoint") - 8000);
            PlayerPrefs.SetInt("woodlevel", 3);
        }
        else
        {
            yokyok.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// OpenMenu and CloseMenu set the same three objects to opposite states, so the build button
    /// and the close button are never shown together by these two.
    /// </summary>
    public void OpenMenu()
    {
        BuildPanel.gameObject.SetActive(true);
        CloseButton.gameObject.SetActive(true);
        BuildButton.gameObject.SetActive(false);

    }
    /// <summary>
    /// Leaves yokyok untouched, so a shown failure message stays visible after the menu closes.
    /// </summary>
    public void CloseMenu()
    {
        BuildPanel.gameObject.SetActive(false);
        CloseButton.gameObject.SetActive(false);
        BuildButton.gameObject.SetActive(true);

    }

    
}
