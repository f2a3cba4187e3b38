/*
 * Drives the main menu: Awake publishes the instance as MainMenu.Me, the BringIn methods switch
 * between the main, customize-player and server panels so that exactly one is active, and separate
 * calls show or hide the loading overlay and show a warning with its text. CurrentGameMode and
 * SceneToLoad are static, so they outlive the instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu2DGUI
{
    /// <summary>
    /// Brings one of the main menu's panels in and the others out, and shows the loader and warnings.
    /// </summary>
    public class MainMenu : MonoBehaviour
    {
        public static MainMenu Me;
        public static GameMode CurrentGameMode;
        public static string SceneToLoad;

        public GameObject panelMain;
        public GameObject panelCustomizePlayer;
        public GameObject panelServer;
        public GameObject loader;
        public Text textLoader;
        public GameObject warning;
        public Text textWarning;

        void Awake()
        {
            Me = this;
        }

        public void BringInMain()
        {
            BringIn(panelMain);
        }

        public void BringInCustomizePlayer()
        {
            BringIn(panelCustomizePlayer);
        }

        public void BringInServer()
        {
            BringIn(panelServer);
        }

        /// <summary>
        /// Each panel is compared with the argument, so any other object, including null, turns all
        /// three off.
        /// </summary>
        private void BringIn(GameObject panel)
        {
            panelMain.SetActive(panel == panelMain);
            panelCustomizePlayer.SetActive(panel == panelCustomizePlayer);
            panelServer.SetActive(panel == panelServer);
        }

        public void BringInLoader(string text)
        {
            textLoader.text = text;
            loader.SetActive(true);
        }

        public void DismissLoader()
        {
            loader.SetActive(false);
        }

        public void ShowWarning(string text)
        {
            textWarning.text = text;
            warning.SetActive(true);
        }
    }
}
