using UnityEngine;

/// <summary>
/// ID tells a list row what it stands for; -99 marks the template rows that list cleanup keeps.
/// </summary>
public class OptionData : MonoBehaviour
{
    public int ID;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
