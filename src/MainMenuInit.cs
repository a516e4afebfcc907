using UnityEngine;
using UnityEngine.UI;

public class MainMenuInit : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Money is stored as a float and shown with two decimals, e.g. 12.5 becomes "12.50"; a
        // missing key reads as 0.
        GetComponent<Text>().text = PlayerPrefs.GetFloat("Money").ToString("F2");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
