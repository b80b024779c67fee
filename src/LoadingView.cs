/*
 * Shows a loading screen: it picks a random tip, asks a Lua script for the next scene's name and
 * loads that scene in the background with activation held back. Update then paces the progress bar
 * and releases the scene once it shows 100%.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using LuaFramework;
public class LoadingView : Manager
{
    private AsyncOperation async;
    private uint _nowprocess;
    public Text proTxt;
    public Text tipsTxt;
    public Slider processBar;
    private float startTime;

    private String[] mTips = { "小提示：将取可以获取更多的高星级的卡牌哦",
                               "小提示：武将界面可以提升武将的二级属性哦",
                                "小提示：城建可以获得武器碎片，锻造，收取钱币...",
                                "小提示：名器界面可以提升武器的属性，让装备更强大",
                                "小提示：最新的副本章节又有更新啦，赶快去试试身手"};

    void Start()
    {
        // Range with int arguments excludes the upper bound, so every tip can be picked.
        tipsTxt.text = mTips[UnityEngine.Random.Range(0, mTips.Length)];
        StartCoroutine(loadScene());
    }
    IEnumerator loadScene()
    {
		startTime = Time.time;

        LuaManager.DoFile("View/_view");    //加载lua代码
        object[] scene = Util.CallMethod("_view", "toScene");   //调用lua函数
        async = SceneManager.LoadSceneAsync(scene[0].ToString());
        // Holding activation keeps Unity's reported progress at 0.9 until it is released, so
        // Update has to count the last ten percent itself.
        async.allowSceneActivation = false;
        yield return async;
    }

    void OnGUI()
    {
    }

    void Update()
    {
        if (async == null) return;
        uint progress = (uint)(async.progress * 100); //progress变量代表加载进度，为0-1的float类型变量
        // Example: progress 0.45 shows 46, and progress 0.9 shows 91. From 90 on, real progress is
        // no longer read and the value rises by one per frame to 100.
        if (_nowprocess < 90)     //最开始要得到进度条必定是匀速运动的，如果直接跳转进度，值会变化很大。
            _nowprocess = progress + 1;
        else if (_nowprocess < 100)
            _nowprocess++;

        processBar.value = (float)_nowprocess / 100.0f;
        proTxt.text = "加载进度:" + _nowprocess + "%";

        if (_nowprocess == 100)
        {
            float loadingTime = Time.time - startTime;
            Debug.Log(loadingTime);
            // The scene switches only when at least one second has passed since loadScene began;
            // until then this check repeats each frame while the value stays at 100.
            if (loadingTime >= 1)
            {
                async.allowSceneActivation = true;	//展示场景.
            }
        }
    }
}
