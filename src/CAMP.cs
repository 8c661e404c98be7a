/*
 * Every frame, copies the stored KingdomPoint, et, wood and iron values into four Text fields and
 * activates one of three kale objects by KingdomPoint thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CAMP : MonoBehaviour
{
    [Header("KALE")]
    public GameObject kale1;
    public GameObject kale2;
    public GameObject kale3;

    public Text KingPoint;

    public Text PlayerEt;
    public Text PlayerBalik;
    public Text PlayerTool;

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
        KingPoint.text = PlayerPrefs.GetInt("KingdomPoint").ToString();
        PlayerEt.text = PlayerPrefs.GetInt("et").ToString();
        // PlayerBalik shows the wood value and PlayerTool shows the iron value.
        PlayerBalik.text = PlayerPrefs.GetInt("wood").ToString();
        PlayerTool.text = PlayerPrefs.GetInt("iron").ToString();

        // The checks run in order and later ones override earlier ones: at 30000, kale1 is turned
        // on, then off, and kale2 on. Above 100000 only kale3 ends active, and at exactly 5000
        // none fire.
        if (PlayerPrefs.GetInt("KingdomPoint") > 5000)
        {
            kale1.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("KingdomPoint") > 25000)
        {
            kale1.gameObject.SetActive(false);
            kale2.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("KingdomPoint") > 100000)
        {
            kale1.gameObject.SetActive(false);
            kale2.gameObject.SetActive(false);
            kale3.gameObject.SetActive(true);
        }
    }
}
