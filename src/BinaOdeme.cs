/*
 * Every two seconds after Start, adds miktar to the PlayerPrefs integer keyed by odul, then
 * restarts the coroutine for the next grant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BinaOdeme : MonoBehaviour {
    public string odul;
    public int miktar;

    void Start () {
        basla();
    }

    IEnumerator OdulVer () {
        yield return new WaitForSeconds(2);
        PlayerPrefs.SetInt(odul, PlayerPrefs.GetInt(odul) + miktar);
        basla();
    }

    void basla () {
        StartCoroutine(OdulVer());
    }
}
