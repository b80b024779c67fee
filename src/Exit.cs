/*
 * Coroutine that restarts the game. It waits, shuts the facade down, destroys named scene objects,
 * resets AppConst and reloads the "main" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LuaFramework;

public class Exit : MonoBehaviour {
    WaitForSeconds _waitForSeconds = new WaitForSeconds(0.5f);

    private void DestroyGameObject(string goName)
    {
        GameObject go = GameObject.Find(goName);
        if (go != null)
        {
            GameObject.Destroy(go);
        }
    }

    IEnumerator Start()
    {
        // WaitForSeconds runs on scaled time, so a time scale of zero would stall every wait
        // below.
        Time.timeScale = 1f;
		yield return _waitForSeconds;
        AppFacade.Instance.ShutDown();
        yield return _waitForSeconds;
        // GameObject.Find only finds active objects, so inactive ones with these names are not
        // destroyed.
        DestroyGameObject("Camera");
        DestroyGameObject("SysWin");
        DestroyGameObject("EventSystem");
        DestroyGameObject("GameManager");
        DestroyGameObject("CameraLayer");
        DestroyGameObject("CommonGUI");
        DestroyGameObject("tutorial");
        DestroyGameObject("Navigation Drawer Custom(Clone)");
        yield return _waitForSeconds;
        AppConst.Reset();
        SceneManager.LoadScene("main");
    }
}
