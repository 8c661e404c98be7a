/*
 * Handles the ball's contacts. Hitting a "zemin" object bounces it upward, and hitting a "kazik"
 * object decrements GameManager.Can and destroys the ball. Triggers collect coins or resources.
 * Each resource pickup adds 10 to a PlayerPrefs counter, activates I, W or F, and starts a
 * coroutine that deactivates that object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ball : MonoBehaviour
{
    public Rigidbody rb;

    public AudioClip impact;

    public AudioClip loselose;

    /// <summary>
    /// Filled in Start from this object's own AudioSource; every coin pickup plays through it.
    /// </summary>
    AudioSource audioSource;

    float lowPitchRange = .5f; //alt frekansı belirleme
    float highPitchRange = .6f;//üst frekansı belirleme

    public GameObject W;
    public GameObject F;
    public GameObject I;

    Coroutine iClose;
    Coroutine wClose;
    Coroutine fClose;



    void Awake()
    {

    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        

    }
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("zemin"))
        {
            // ForceMode.Impulse adds the push in a single physics step, so every contact with a
            // "zemin" object kicks the ball upward again.
            rb.AddForce(new Vector3(0, 7f,0), ForceMode.Impulse);
        }
        if (col.gameObject.CompareTag("kazik"))
        {
            
            GameManager.Can--;
            Debug.Log("dikkat et ackim olersin");

            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("coin"))
        {
            // The float overload of Random.Range picks a pitch from 0.5 to 0.6 inclusive. The
            // pitch stays set on the source until the next coin changes it.
            audioSource.pitch = Random.Range(lowPitchRange, highPitchRange);//coin alınca rasgele ses çıksın
            // PlayOneShot plays at 0.7 volume scale without cutting off sounds already playing on
            // the same source.
            audioSource.PlayOneShot(impact, 0.7f);
            
            GameManager.Coin++;
            GameManager.ToplananCoin++;
            Debug.Log("para para paraaaaa");

            Destroy(other.gameObject);

          
            
        }
        if (other.gameObject.CompareTag("iron"))
        {
            // GetInt returns 0 for a missing key, so the first iron pickup stores 10.
            PlayerPrefs.SetInt("iron", PlayerPrefs.GetInt("iron") + 10);
            Destroy(other.gameObject);

            // Sadece Iron nesnesini etkinleştir
            I.gameObject.SetActive(true);

            // 2 sn sonra iron inaktif olsun
            if (iClose != null) StopCoroutine(iClose);
            iClose = StartCoroutine(IClose());
        }
        if (other.gameObject.CompareTag("wood"))
        {
            PlayerPrefs.SetInt("wood", PlayerPrefs.GetInt("wood") + 10);
            Destroy(other.gameObject);

            // Sadece Wood nesnesini etkinleştir
            W.gameObject.SetActive(true);

            // 2 sn sonra wood inaktif olsun
            if (wClose != null) StopCoroutine(wClose);
            wClose = StartCoroutine(WClose());
        }
        if (other.gameObject.CompareTag("food"))
        {
            // Food pickups are counted under the key "et", not "food".
            PlayerPrefs.SetInt("et", PlayerPrefs.GetInt("et") + 10);
            Destroy(other.gameObject);

            // Sadece Food nesnesini etkinleştir
            F.gameObject.SetActive(true);

            // 2 sn sonra food inaktif olsun
            if (fClose != null) StopCoroutine(fClose);
            fClose = StartCoroutine(FClose());
        }
    }
    /// <summary>
    /// Each pickup stops the earlier timer of its resource, so the icon hides 2 seconds after the
    /// latest pickup.
    /// </summary>
    IEnumerator IClose()
    {
        yield return new WaitForSeconds(2);
        I.gameObject.SetActive(false);
    }
    IEnumerator WClose()
    {
        yield return new WaitForSeconds(2);
        W.gameObject.SetActive(false);
    }
    IEnumerator FClose()
    {
        yield return new WaitForSeconds(2);
        F.gameObject.SetActive(false);
    }
}
