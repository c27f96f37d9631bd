/*
 * Restores normal game speed and loads the ad network on start, shows an assigned object on
 * Escape, and quits or loads scene 1.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
    public GameObject objectToEnableOnEscapeKey;
    // Use this for initialization
    void Start()
    {

        // Time.timeScale survives scene loads, so this undoes any earlier pause.
        Time.timeScale = 1f;
        AdNetwork.loadAdNetwork();

    }
   public  void Quit() {

      Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && objectToEnableOnEscapeKey)
            {
                objectToEnableOnEscapeKey.SetActive(true);
            }
        

    }
    public void PlayButtonAction() {
        
        Application.LoadLevel(1);
    }
 
}
