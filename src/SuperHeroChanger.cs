/*
 * Swaps the player character between a normal and a super form by replacing the character object
 * with a prefab and carrying health and stamina across. Awake publishes the instance in the static
 * Inst and sets the form buttons from the saved "SuitEnable" preference. Each button handler
 * starts a coroutine that saves health and stamina, sets the character ID, destroys the current
 * character and spawns the other form at its pose. After 0.1 s the coroutine writes the saved
 * values back through CharParameters_Kostil.inst and swaps which button is visible.
 */
using System.Collections;
using UnityEngine;

public class SuperHeroChanger : MonoBehaviour
{
    [SerializeField] private GameObject _buttonNormalForm;
    [SerializeField] private GameObject _buttonSuperForm;

    [SerializeField] private GameObject _normalFormPrefab;
    [SerializeField] private GameObject _superFormPrefab;

    /// <summary>
    /// Health and stamina are saved here before the old character is destroyed, then restored onto
    /// the new one after the wait.
    /// </summary>
    private float _currentHP;
    private float _currentStamina;

    private Transform _currentTransform;

    public static SuperHeroChanger Inst;

    private void Awake()
    {
                Inst = this;
        SuitButtonActivate();
    }

    public void SuitButtonActivate()
    {
        // Any stored value of 1 or more enables the suit; a missing key reads as 0, so both
        // buttons stay hidden.
        if (PlayerPrefs.GetInt("SuitEnable") >= 1)
        {
            _buttonNormalForm.SetActive(false);
            _buttonSuperForm.SetActive(true);

            // With the suit enabled the character starts as ID 0, the normal form, which matches
            // showing only the super-form button.
            MainCharacter.StaticParams.SetCharID(0);
        }
        else
        {
            _buttonNormalForm.SetActive(false);
            _buttonSuperForm.SetActive(false);
        }
    }

    public void ChangeFormToNormal()
    {
        StartCoroutine(ChangeToNormalForm());
    }

    public void ChangeFormToSuper()
    {
        StartCoroutine(ChangeToSuperForm());
    }

    private IEnumerator ChangeToNormalForm()
    {
        _currentHP = CharParameters_Kostil.inst.GetComponent<CharLife>().CurrentHealth;
        _currentStamina = CharParameters_Kostil.inst.
            GetComponent<UnityStandardAssets.Characters.ThirdPerson.GTAThirdPersonCharacter>().staminaParam;
        MainCharacter.StaticParams.SetCharID(0);
        _currentTransform = CharParameters_Kostil.inst.gameObject.transform;
        // Unity defers Destroy to the end of the frame, so _currentTransform still gives the old
        // pose to Instantiate on the next line.
        Destroy(CharParameters_Kostil.inst.gameObject);
        Instantiate(_normalFormPrefab, _currentTransform.position,
            _currentTransform.rotation);
        // Because of this 0.1 s wait, the saved values are written through
        // CharParameters_Kostil.inst in a later frame, not in the frame of the spawn.
        yield return new WaitForSeconds(0.1f);
        CharParameters_Kostil.inst.GetComponent<CharLife>().currentHealth = _currentHP;
        CharParameters_Kostil.inst.GetComponent<UnityStandardAssets.Characters.ThirdPerson.GTAThirdPersonCharacter>().staminaParam = _currentStamina;
        _buttonNormalForm.SetActive(false);
        _buttonSuperForm.SetActive(true);
    }

    private IEnumerator ChangeToSuperForm()
    {
        _currentHP = CharParameters_Kostil.inst.GetComponent<CharLife>().CurrentHealth;
        _currentStamina = CharParameters_Kostil.inst.
            GetComponent<UnityStandardAssets.Characters.ThirdPerson.GTAThirdPersonCharacter>().staminaParam;
        // ID 1 marks the super form, while ChangeToNormalForm sets 0; apart from the prefab and
        // the button states, the two routines run the same steps.
        MainCharacter.StaticParams.SetCharID(1);
        _currentTransform = CharParameters_Kostil.inst.gameObject.transform;
        Destroy(CharParameters_Kostil.inst.gameObject);
        Instantiate(_superFormPrefab, _currentTransform.position,
            _currentTransform.rotation);
        yield return new WaitForSeconds(0.1f);
        CharParameters_Kostil.inst.GetComponent<CharLife>().currentHealth = _currentHP;
        CharParameters_Kostil.inst.GetComponent<UnityStandardAssets.Characters.ThirdPerson.GTAThirdPersonCharacter>().staminaParam = _currentStamina;
        _buttonNormalForm.SetActive(true);
        _buttonSuperForm.SetActive(false);
    }
}
