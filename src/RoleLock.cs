/*
 * Stores a locked flag for a role and shows or hides its lock tag object.
 */
using UnityEngine;

public class RoleLock : MonoBehaviour
{
        public GameObject lockTag;

        private bool _islocked;

        /// <summary>
        /// The flag and the tag are independent: setting Islocked neither shows nor hides lockTag.
        /// </summary>
        public bool Islocked
        {
                get
                {
                        return _islocked;
                }
                set
                {
                        _islocked = value;
                }
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void ShowLock()
        {
                lockTag.gameObject.SetActive(true);
        }

        public void HideLock()
        {
                lockTag.gameObject.SetActive(false);
        }
}
