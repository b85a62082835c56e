/*
 * Destroys its whole game object when any quest completes, whether it succeeded or failed, while
 * the component is enabled.
 */
using UnityEngine;

public class IsQuestCompleteThenDestroyGO : MonoBehaviour
{

    private void OnEnable()
    {
        GTAQuestSystem.OnQuestCompleted += QuestComplete;
    }

    private void OnDisable()
    {

        GTAQuestSystem.OnQuestCompleted -= QuestComplete;
    }

    private void QuestComplete(bool result)
    {
        Destroy(this.gameObject);
    }
}
