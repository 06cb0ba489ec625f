/*
 * Makes this object follow a hand transform in x and y while keeping its own z. The hand can be
 * set through HandTransform or in the inspector.
 */
using UnityEngine;

public class GSCameraTarget : MonoBehaviour
{
        private Transform _thisTransform;
        public Transform _handTransform;

        public Transform HandTransform
        {
                get
                {
                        return _handTransform;
                }
                set
                {
                        _handTransform = value;
                }
        }

        // Use this for initialization
        void Awake()
        {
                _thisTransform = transform;
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Runs after every Update of the frame, so it picks up hand movement made there. With no
        /// hand set, the object stays where it is.
        /// </summary>
        void LateUpdate()
        {
                if (_handTransform == null)
                        return;

                Vector3 targetPos = transform.position;
                targetPos.x = _handTransform.position.x;
                targetPos.y = _handTransform.position.y;

                transform.position = targetPos;
        }
}
