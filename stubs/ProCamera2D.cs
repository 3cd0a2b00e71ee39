// Stand-in for the ProCamera2D asset (Com.LuisPedroFonseca.ProCamera2D): the camera keeps its
// targets; UpdateScreenSize and Zoom set the orthographicSize of the Camera on the same object at
// once (no easing), Reset centres on the targets and restores the starting size. It does not
// follow the targets frame by frame.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum EaseType { EaseInOut, EaseOut, EaseIn, Linear }

    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;
        public Vector2 TargetOffset;
    }

    public class ProCamera2D : MonoBehaviour
    {
        public List<CameraTarget> CameraTargets = new List<CameraTarget>();
        public Vector2 OverallOffset;

        float startSize;

        void Awake()
        {
            startSize = GetComponent<Camera>().orthographicSize;
        }

        public CameraTarget AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f, Vector2 targetOffset = default(Vector2))
        {
            CameraTarget target = new CameraTarget
            {
                TargetTransform = targetTransform,
                TargetInfluenceH = targetInfluenceH,
                TargetInfluenceV = targetInfluenceV,
                TargetOffset = targetOffset
            };
            CameraTargets.Add(target);
            return target;
        }

        public void RemoveAllCameraTargets(float duration = 0f) => CameraTargets.Clear();

        public void UpdateScreenSize(float newSize, float duration = 0f, EaseType easeType = EaseType.EaseInOut)
        {
            GetComponent<Camera>().orthographicSize = newSize;
        }

        /// <summary>Adds zoomAmount to the size: negative zooms in, positive out.</summary>
        public void Zoom(float zoomAmount, float duration = 0f, EaseType easeType = EaseType.EaseInOut)
        {
            UpdateScreenSize(GetComponent<Camera>().orthographicSize + zoomAmount, duration, easeType);
        }

        public void Reset(bool centerOnTargets = true, bool resetSize = true, bool resetExtensions = true)
        {
            if (centerOnTargets) CenterOnTargets();
            if (resetSize) UpdateScreenSize(startSize);
        }

        /// <summary>Moves the camera (x, y) to the average of its targets' positions plus offsets.</summary>
        public void CenterOnTargets()
        {
            if (CameraTargets.Count == 0) return;
            Vector2 sum = Vector2.zero;
            foreach (CameraTarget t in CameraTargets) sum += (Vector2)t.TargetTransform.position + t.TargetOffset;
            Vector2 centre = sum / CameraTargets.Count + OverallOffset;
            transform.position = new Vector3(centre.x, centre.y, transform.position.z);
        }
    }

    public class ProCamera2DTriggerZoom : MonoBehaviour { }
}
