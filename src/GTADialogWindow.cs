/*
 * Builds a modal quest dialog from a prefab in Resources, fills in its title, description and gold
 * and experience awards, and wires each button to run its optional callback and then close the
 * window. The returned instance is already on screen, and the caller does not need to close it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GTADialogWindow : MonoBehaviour
{
    public Button acceptButton;
    public Button discardButton;
    public Text expText;
    public Text goldText;
    public Text titleText;
    public Text descrText;

    public delegate void AcceptHadler();
    public delegate void DiscardHandler();

    public static GTADialogWindow Show(string title, string descr, int goldAward, int xpAward, 
        AcceptHadler OnAccept = null, DiscardHandler OnDiscard = null)
    {
        GTADialogWindow prefeb = Resources.Load<GTADialogWindow>("GTADialogWindow");
        GTADialogWindow inst = Instantiate(prefeb);
        UIManager.SetToFront(inst.GetComponent<Canvas>());
        inst.transform.localScale = Vector3.one;
        inst.transform.SetAsLastSibling();

        // A button is shown only when its callback is given. If both callbacks are null, the
        // window has no visible button that closes it.
        inst.discardButton.gameObject.SetActive(OnDiscard != null);
        inst.acceptButton.gameObject.SetActive(OnAccept != null);

        inst.acceptButton.onClick.AddListener(() =>
            {
                if (OnAccept != null) OnAccept();
                inst.Close();
            });

        inst.discardButton.onClick.AddListener(() =>
            {
                if (OnDiscard != null) OnDiscard();
                inst.Close();
            });

        inst.descrText.text = descr;
        inst.titleText.text = title;
        inst.goldText.text = goldAward.ToString();
        inst.expText.text = xpAward.ToString();

        return inst;
    }

    /// <summary>
    /// Both buttons end here. The canvas is removed from UIManager before the whole window object
    /// is destroyed.
    /// </summary>
    void Close()
    {
        UIManager.Remove(GetComponent<Canvas>());
        Destroy(gameObject);
    }

}
