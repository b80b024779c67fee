/*
 * Mirrors a Toggle's state onto two groups of objects: when the Toggle is on, every object in
 * actives is shown and every object in inactives is hidden, and the reverse when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
    public class ToggleActiveObjects : MonoBehaviour
    {
        public GameObject[] actives;
        public GameObject[] inactives;

        private Toggle mToggle;

        void Awake()
        {
            // Expects a Toggle on the same GameObject. The listener keeps both groups in step with
            // each later change.
            mToggle = GetComponent<Toggle>();
            mToggle.onValueChanged.AddListener(OnClick);
        }

        void Start()
        {
            // Applies the starting state on Start, because the listener only runs when the value
            // changes.
            ActiveObject(mToggle.isOn);
        }

        void OnClick(bool isOn)
        {
            ActiveObject(isOn);         
        }

        void ActiveObject(bool toggle)
        {
            foreach (GameObject a in actives) a.SetActive(toggle);
            foreach (GameObject i in inactives) i.SetActive(!toggle);
        }

    }

}
