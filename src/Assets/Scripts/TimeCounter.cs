/*
 * Counts down the time until the daily spin may be used again and shows it as H:M:SS. Each
 * one-second Wait coroutine runs CountDown once, which decrements the fields and starts the next
 * Wait until all reach zero, then enables the menu's DailyRewardButton. Start resumes, clears or
 * skips the countdown using the day number saved under currentdate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TimeCounter : MonoBehaviour
{

    public Text TimerText;
    public float Hours = 0, Minutes = 0, Seconds = 0;
    public bool check;
    bool flag = true;

    void Start()
    {
        System.DateTime dt = System.DateTime.Now;
        // Whole days since SpinRun stored currentdate; any nonzero value means a new day, so the
        // reward is offered again.
        System.Int32 cday =  (int)(dt.Ticks / System.TimeSpan.TicksPerDay) - PlayerPrefs.GetInt("currentdate");
        if (cday != 0)
        {
            Hours = 0;
            Minutes = 0;
            Seconds = 0;
            GameObject.FindObjectOfType<MainMenuController>().DailyRewardButton.interactable = true;
        }
        else if (GameObject.FindObjectOfType<MainMenuController>().DailyRewardButton.interactable != true)
        {
            check = true;
            StartTime();
            string[] parts = System.DateTime.Now.TimeOfDay.ToString().Split(':');
            int hour = System.Convert.ToInt32(parts[0]);
            int min = System.Convert.ToInt32(parts[1]);
            Hours = 23 - hour;
            Minutes = 60 - min;
        }
        else
        {
            Hours = 0;
            Minutes = 0;
            Seconds = 0;
        }
    }
    void Update()
    {
        if (Seconds < 10)
        {
            // Pads single-digit seconds, so 5 shows as 9:35:05.
            TimerText.text = Hours + ":" + Minutes + ":0" + Seconds;
        }
        if (Seconds > 9)
        {
            TimerText.text = Hours + ":" + Minutes + ":" + Seconds;
        }



    }
    public void CountDown()
    {
        if (check)
        {
            if (Seconds <= 0)
            {
                MinusMinute();
                // Takes one minute: seconds wrap to 60 and drop to 59 in the same tick.
                Seconds = 60;
            }
            if (Minutes >= 0)
            {
                MinusSeconds();
            }
            if (Minutes <= 0 && Hours > 0)
            {
                Minutes = 60;
                MinusHours();
            }
            if ((Minutes <= 0) && (Seconds <= 0) && (Hours <= 0))
            {
                check = false;
                StopTimer();
                GameObject.FindObjectOfType<MainMenuController>().DailyRewardButton.interactable = true;
            }
            else
            {
                StartTime();
            }

        }
    }
    public void MinusMinute()
    {
        Minutes--;
    }
    public void MinusSeconds()
    {
        Seconds--;
    }
    public void MinusHours()
    {
        Hours--;
    }
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(1);
        CountDown();
    }
    public void StopTimer()
    {
        Hours = 0;
        Seconds = 0;
        Minutes = 0;
    }
    public void StartTime()
    {
        // Each call schedules exactly one CountDown a second later, and CountDown calls this again
        // to keep the chain going.
        StartCoroutine(Wait());
    }
}
