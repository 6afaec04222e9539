/*
 * Runs a timed memory card game. Start shuffles the position arrays, moves each back card to a
 * position and hides every front card. CardCaptor, called with a card index, shows that card's
 * front. A second, different card makes CardIdentification compare the two fronts' tags and start
 * a coroutine that waits 0.9 s and then either destroys both cards or hides the fronts again.
 * Update adds to the elapsed time each frame and shows it as m:ss. Once matchedUp reaches
 * backCard.Length, it stores the time under nomeFase and loads the results scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CardMatching : MonoBehaviour
{
    /// <summary>
    /// frontCard and backCard share card indices, and cardLocksX and cardLocksY need at least
    /// backCard.Length entries.
    /// </summary>
    public GameObject[] frontCard;
    public GameObject[] backCard;
    GameObject backA;
    GameObject backB;
    GameObject frontA;
    GameObject frontB;


    int firstId;
    int currentIndex;
    /// <summary>
    /// Counts destroyed cards, two per match.
    /// </summary>
    int matchedUp;
    bool ready = true;
    List<int> turnedUp = new List<int>(2);
    

    public Text myTimer;
    public float[] cardLocksX;
    public float[] cardLocksY;

    private float timeLeft;

    public string nomeFase;

    void Start()
    {
        Shuffling(cardLocksX, cardLocksY);

        for (int i = 0; i < backCard.Length; i++)
        {
            backCard[i].transform.localPosition = new Vector3(cardLocksX[i],cardLocksY[i]);
        }

        for (int i = 0; i < frontCard.Length; i++)
        {
            frontCard[i].SetActive(false);
        }
    }

    void Update()
    {
        timeLeft += Time.deltaTime;
        // For example, 125.7 s gives 2 minutes and 5 seconds, shown as "2:05".
        int minutes = (int)timeLeft / 60;
        int seconds = (int)timeLeft % 60;
        myTimer.text = "" + minutes + ":" + seconds.ToString("00");

        if (matchedUp == backCard.Length)
        {
            PlayerPrefs.SetFloat(nomeFase, timeLeft);
            PlayerPrefs.SetString("ultimaFase", nomeFase);
            
            SceneManager.LoadScene("8-Tempo");

        }
    }

    public void Shuffling(float[] cardLocksX, float[] cardLocksY)
    {
        for (int i = 0; i < backCard.Length; i++)
        {
            // Random.Range with ints excludes its maximum, so rnd lies in [i, Length-1]. Using the
            // same rnd for both arrays keeps each X with its Y.
            int rnd = Random.Range(i, backCard.Length);
            float tempX = cardLocksX[i];
            cardLocksX[i] = cardLocksX[rnd];
            cardLocksX[rnd] = tempX;
            float tempY = cardLocksY[i];
            cardLocksY[i] = cardLocksY[rnd];
            cardLocksY[rnd] = tempY;
        }
    }

    public void CardCaptor(int cardID)
    {

        // ready is false while a pair is on show, so clicks during the 0.9 s pause are ignored.
        if (ready)
        {
            if (currentIndex < 1)
            {
                frontCard[cardID].SetActive(true);
                turnedUp.Add(cardID);
                backA = backCard[cardID];
                frontA = frontCard[cardID];
                currentIndex++;
                firstId = cardID;
            }

            else if (currentIndex == 1 && firstId != cardID)
            {
                frontCard[cardID].SetActive(true);
                turnedUp.Add(cardID);
                backB = backCard[cardID];
                frontB = frontCard[cardID];
                ready = false;
                CardIdentification();
                currentIndex++;
            }

            else
            {
                // Clicking the first card again turns it back over and starts the pair over.
                frontCard[cardID].SetActive(false);
                currentIndex = 0;
            }
        }

    }

    public void CardIdentification()
    {
        if (frontA.tag == frontB.tag)
        {
            StartCoroutine(PauseDestroy());

        }
        else
        {
            StartCoroutine(PauseView());
        }

    }

    IEnumerator PauseDestroy()
    {
        yield return new WaitForSeconds(0.9f);
        Destroy(backA);
        Destroy(backB);
        Destroy(frontA);
        Destroy(frontB);
        currentIndex = 0;
        matchedUp = matchedUp + 2;
        ready = true;
        // Update is called directly below and adds Time.deltaTime again, so this subtraction
        // cancels that extra step.
        timeLeft -= Time.deltaTime;
        Update();
    }

    IEnumerator PauseView()
    {
        yield return new WaitForSecondsRealtime(0.9f);
        frontA.SetActive(false);
        frontB.SetActive(false);
        currentIndex = 0;
        ready=true;
        timeLeft -= Time.deltaTime;
        Update();
    }
}
