using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class MenuButtonHelper
{
    /// <summary>
    /// Puts a menu button last on the scene's Canvas, on top of what is there; it loads the main
    /// menu, scene 0.
    /// </summary>
    public static void InstantiateMenu()
    {
        GameObject menu = new GameObject("Menu");
        menu.transform.SetParent(GameObject.Find("Canvas").transform, false);
        menu.transform.position = new Vector2(Screen.width / 10, Screen.height - Screen.height / 20);
        menu.AddComponent<Text>().text = TextData.menu[TextData.userLanguage];
        menu.AddComponent<Button>().onClick.AddListener(() => SceneManager.LoadScene(0));
    }
}
