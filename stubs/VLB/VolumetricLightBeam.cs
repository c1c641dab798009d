// A plain stand-in for the Volumetric Light Beam asset (VLB), written from this project's calls:
// the beam's values are kept; rebuilding the beam is the renderer's work, logged and not done.
using UnityEngine;

namespace VLB
{
    public class VolumetricLightBeam : MonoBehaviour
    {
        public float intensityInside = 1f;
        public float intensityOutside = 1f;

        public void UpdateAfterManualPropertyChange()
        {
            Debug.Log($"VolumetricLightBeam: beam rebuilt at intensity {intensityInside}");
        }
    }
}
