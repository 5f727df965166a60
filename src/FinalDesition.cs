/*
 * Button handlers that quit the application or show the memories or family object; nothing here
 * hides them again.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering;

public class FinalDesition : MonoBehaviour
{
    public GameObject Familiy;
    public GameObject memories;

    public void Quit()
    {
        Application.Quit();
    }
    public void ChoseMemory()
    {
        memories.SetActive(true);
    }
    public void ChoseFamiliy()
    {
        Familiy.SetActive(true);
    }
}
