/*
 * Steps the player through tutorial pages held as this object's children and, while the tutorial
 * is unfinished, hides a set of other objects. On each enable, the saved Tutorial flag decides
 * whether the tutorial shows itself or hides itself and restores those objects. Finishing the last
 * page saves that flag and reports the achievement.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    int m_CurrentTutorial;
    [SerializeField] GameObject[] m_DisabledObjects;
    List<GameObject> m_TutorialList = new List<GameObject>();

    private static TutorialManager _instance;
    public static TutorialManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<TutorialManager>();
            }
            return _instance;
        }
    }

    private void OnEnable()
    {
        // A value of 1 means the tutorial was finished earlier, so the tutorial object turns
        // itself off.
        if(PlayerPrefs.GetInt("Tutorial") == 1)
        {
            for(int i=0;i<m_DisabledObjects.Length;i++)
            {
                m_DisabledObjects[i].SetActive(true);
            }
            gameObject.SetActive(false);
        }
        else
        {
            for(int i=0;i<m_DisabledObjects.Length;i++)
            {
                m_DisabledObjects[i].SetActive(false);
            }
            gameObject.SetActive(true);
        }
    }

    private void Awake()
    {
        foreach(Transform tutorial in transform)
        {
            m_TutorialList.Add(tutorial.gameObject);
        }
    }

    /// <summary>
    /// With three pages, the first call moves the visible page from 0 to 1 and the second from 1 to
    /// 2. The third call finishes the tutorial: the hidden objects are restored, the flag is saved
    /// and GPGSManager reports the achievement.
    /// </summary>
    public void UpdateTutorial()
    {
        m_CurrentTutorial++;
        if(m_CurrentTutorial >= m_TutorialList.Count)
        {
            for(int i=0;i<m_DisabledObjects.Length;i++)
            {
                m_DisabledObjects[i].SetActive(true);
            }

            gameObject.SetActive(false);
            PlayerPrefs.SetInt("Tutorial", 1);
            GPGSManager.Instance.TutorialCompleted();
        }
        else
        {
            m_TutorialList[m_CurrentTutorial - 1].SetActive(false);
            m_TutorialList[m_CurrentTutorial].SetActive(true);
        }
    }


    public void PreviousTutorial()
    {
        m_CurrentTutorial--;
        // Hides the page after the new index and shows the new one, the reverse of UpdateTutorial.
        m_TutorialList[m_CurrentTutorial + 1].SetActive(false);
        m_TutorialList[m_CurrentTutorial].SetActive(true);
    }

}
