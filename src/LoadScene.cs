/*
 * Offers one UI-callable method that switches to the IndexScene scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void Scene()
    {
        SceneManager.LoadScene("IndexScene");
    }

    private void Update()
    {
    }

}
