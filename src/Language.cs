using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the attached Text to a localized string once at Start; later language changes are not
/// applied.
/// </summary>
public class Language : MonoBehaviour
{
    public int uiString_id;

    public Language()
    {
    }
    void UpdateString()
    {
        gameObject.GetComponent<Text>().text = LanguageBase.GetString(uiString_id);
    }

    // Start is called before the first frame update
    void Start()
    {
        UpdateString();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
