/*
 * Drives the quest HUD from GTAQuestSystem's static events and fields. It shows a button for an
 * available quest, an info button and enemy and time counters while a quest runs, and a
 * notification and ending text when it ends. Start localizes the labels and subscribes to three
 * events; OnDestroy removes the same handlers. Both buttons open GTADialogWindow, and its accept
 * and decline callbacks call back into GTAQuestSystem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestUI : MonoBehaviour {

    public Button questButton;
    public Button infoButton;

    public Text enemyText;
    public Text timeText;
    public Text doneText;

    string completeMsg = "Quest completed";
    string failedMsg = "Quest failed";
    string enemiesLeft = "Enemies left";
    string timeLeft = "Time left";

    private static GTADialogWindow.AcceptHadler da;

    /// <summary>
    /// The fields hold lookup keys until this runs, and translated text afterwards.
    /// </summary>
    void LocalizeStrings() {
        completeMsg = XLocalization.Get(completeMsg);
        failedMsg = XLocalization.Get(failedMsg);
        enemiesLeft = XLocalization.Get(enemiesLeft);
        timeLeft = XLocalization.Get(timeLeft);
    }

    void Start()
    {
        LocalizeStrings();

        GTAQuestSystem.OnQuestAvaibaile += OnQuestAvailable;
        GTAQuestSystem.OnQuestStarted += OnQuestStarted;
        GTAQuestSystem.OnQuestCompleted += OnQuestCompleted;

        // Every element stays hidden until one of the quest events arrives.
        questButton.gameObject.SetActive(false);
        infoButton.gameObject.SetActive(false);
        enemyText.gameObject.SetActive(false);
        timeText.gameObject.SetActive(false);
        doneText.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        GTAQuestSystem.OnQuestAvaibaile -= OnQuestAvailable;
        GTAQuestSystem.OnQuestStarted -= OnQuestStarted;
        GTAQuestSystem.OnQuestCompleted -= OnQuestCompleted;
    }

    void OnQuestAvailable()
    {
        questButton.gameObject.SetActive(true);
        if(GTAQuestSystem.curQuestIcon != null)
        {
            questButton.GetComponent<Image>().sprite = GTAQuestSystem.curQuestIcon;
        }
        
        timeText.gameObject.SetActive(false);
        enemyText.gameObject.SetActive(false);
    }


    private static string sEnemiesTemplate = "{0} : {1}";
    private static string sTimeTemplate = "{0} : {1} : {2}";
    private static string sTwoDigits = "00";

    /// <summary>
    /// Only the counters that are visible are rewritten, each frame, from the live static values.
    /// </summary>
    void Update()
    {
        if(enemyText.gameObject.activeSelf)
        {
            enemyText.text = string.Format(sEnemiesTemplate, enemiesLeft, GTAQuestSystem.curQuestEnemies.ToString());
        }

        if (timeText.gameObject.activeSelf)
        {
            // Only minutes and seconds are shown. 3725 s is 1 h 2 min 5 s and appears as "Time
            // left : 02 : 05", without the hour.
            var ts = System.TimeSpan.FromSeconds(GTAQuestSystem.curQuestTime);

            timeText.text = string.Format(sTimeTemplate, timeLeft, ts.Minutes.ToString(sTwoDigits), ts.Seconds.ToString(sTwoDigits));
        }
    }

    void OnQuestStarted()
    {
        questButton.gameObject.SetActive(false);
        infoButton.gameObject.SetActive(true);

        // The counters appear only for quests with a positive time limit or enemy count.
        timeText.gameObject.SetActive(GTAQuestSystem.curQuestTime > 0);
        enemyText.gameObject.SetActive(GTAQuestSystem.curQuestEnemies > 0);
    }

    void OnQuestCompleted(bool success)
    {
        string msg = success? completeMsg : failedMsg;

        UINotification.ShowNotification(GTAQuestSystem.curQuestIcon,
            msg,
            3f, false, null, UINotificationParameters.TopSmall);

        timeText.gameObject.SetActive(false);
        enemyText.gameObject.SetActive(false);
        infoButton.gameObject.SetActive(false);

        // When an AdsManager exists, the game menu is switched off and on again, which reruns its
        // OnDisable and OnEnable, before the interstitial is shown.
        if (AdsManager.Instance)
        {
            if(GameMenu.Instance)
            {
                GameMenu.Instance.gameObject.SetActive(false);
                GameMenu.Instance.gameObject.SetActive(true);
            }
            AdsManager.Instance.ShowInterstitial();
        }

        // The ending text is shown only on success.
        if(success)
        {
            StartCoroutine(ShowDoneText());
        }
    }

    public void QuestButton_OnClick()
    {
        // Both callbacks are passed, so both buttons appear.
        GTADialogWindow.Show(XLocalization.Get(GTAQuestSystem.curQuestName),
            XLocalization.Get(GTAQuestSystem.curQuestDescr),
            GTAQuestSystem.curGoldAd,
            GTAQuestSystem.curXPAd,
            AcceptQuestButton_OnClick, DeclineQuestButton_OnClick
            );
    }

    public void InfoButton_OnClick()
    {
        // The discard callback is null, so only the accept button shows. It only prints a message
        // and closes the window.
        GTADialogWindow.Show(XLocalization.Get(GTAQuestSystem.curQuestName),
            XLocalization.Get(GTAQuestSystem.curQuestDescr),
            GTAQuestSystem.curGoldAd,
            GTAQuestSystem.curXPAd,
            ()=> {print("info_button"); }, null
            );
    }

    void AcceptQuestButton_OnClick()
    {
        GTAQuestSystem.AcceptQuest();
    }

    void DeclineQuestButton_OnClick()
    {
        GTAQuestSystem.DeclineQuest();
    }

    IEnumerator ShowDoneText()
    {
        doneText.gameObject.SetActive(true);
        doneText.text = XLocalization.Get(GTAQuestSystem.curQuestEndingText);
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the text stays until time
        // resumes.
        yield return new WaitForSeconds(5);
        doneText.gameObject.SetActive(false);
    }
}
