using UnityEngine;
using UnityEngine.Events;

public class AnimationEvt : MonoBehaviour {
    public UnityEvent onMes;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Takes no parameters, so an animation event can call it by name.
    /// </summary>
    public void OnMessage()
    {
        if (onMes != null)
            onMes.Invoke();
    }
}
