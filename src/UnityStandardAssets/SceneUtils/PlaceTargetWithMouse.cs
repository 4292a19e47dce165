using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        //This script works hand in hand with the TargetFollow script. It places a target object in the scene at the point where the mouse is clicked. Then the object with the TargetFollow script (e.g. the camera) can follow it.

        //The target is placed with an offset in the direction of the surface normal from the hit point
        public GameObject setTargetOn;
        public float        surfaceOffset = 1.5f;


        /// <summary>
        /// Only the frame the left button goes down counts, so holding it does not move the target
        /// again. Camera.main needs a camera tagged MainCamera.
        /// </summary>
        private void Update ()
        {
            //Check if the mouse currently clicked
            if(Input.GetMouseButtonDown(0))
            {
                //Generate a ray from the cursor position
                Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                
                //Determine the point where the cursor ray intersects the plane.
                RaycastHit hitInfo;
                
                // A click that hits no collider leaves the target where it was and sends nothing.
                if (!Physics.Raycast(ray, out hitInfo))
                    return;

                //Place target at position where raycast hit
                transform.position = hitInfo.point + hitInfo.normal * surfaceOffset;

                //Send a message to target follow object with the transform of this object if it exists
                if(setTargetOn != null)
                {
                    // The receiver needs a SetTarget method taking a Transform.
                    setTargetOn.SendMessage("SetTarget", transform);
                }
            }
        }
    }
}
