/*
 * On a successful quest completion, saves the suit-enabled flag to player prefs and activates the
 * suit button.
 */
using UnityEngine;

public class SuperSuitChangerActivator : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        GTAQuestSystem.OnQuestCompleted += GTAQuestSystem_OnQuestCompleted;
    }

    private void GTAQuestSystem_OnQuestCompleted(bool success)
    {
        if (success)
        {
            PlayerPrefs.SetInt("SuitEnable", 1);
            SuperHeroChanger.Inst.SuitButtonActivate();
        }
    }
    private void OnDestroy()
    {
        // The event is static, so unsubscribing stops it calling this destroyed object.
        GTAQuestSystem.OnQuestCompleted -= GTAQuestSystem_OnQuestCompleted;
    }
}
