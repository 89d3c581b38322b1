/*
 * Only on first launch, while AdManager.onlyOne is true, it waits 0.2 seconds, calls playMusic on
 * the AdManager instance and destroys the object named CreateAndDestroy.
 */
using System.Collections;
using UnityEngine;

public class CreateAndDestroy : MonoBehaviour
{
    private void Start()
    {
        if (AdManager.onlyOne)
        {
            base.StartCoroutine(this.startup());
        }
    }

    private IEnumerator startup()
    {
        yield return new WaitForSeconds(0.2f);
        AdManager.Instance.playMusic();
        Destroy(GameObject.Find("CreateAndDestroy"));
        yield break;
    }
}
