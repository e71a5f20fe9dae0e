/*
 * Main menu button handlers. Play starts a Checking coroutine toward Bus Selection, and settings
 * go through NavigationMenu. The three link buttons play a click and open URLs set in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{

    #region PRIVATE_FIELDS
    /// <summary>
    /// Serialized so the three links are entered in the Inspector rather than in code.
    /// </summary>
    [SerializeField]
    private string More_By_Us_URL;

    [SerializeField]
    private string Rate_Us;

    [SerializeField]
    private string Privacy_Policy;
    #endregion

    public void Play()
    {
        StartCoroutine(Checking.WaitAndDo("Bus Selection"));
    }

    public void ShowSettings()
    {
        NavigationMenu.instance.Settings();
    }

    public void MoreByUs ()
    {
		SoundManager.instance.click.Play();
		Application.OpenURL(More_By_Us_URL);
    }

    public void RateUs ()
    {
		SoundManager.instance.click.Play();
		Application.OpenURL(Rate_Us);
    }

    public void Privacy ()
    {
		SoundManager.instance.click.Play();
		Application.OpenURL(Privacy_Policy);
    }

}
