/*
 * Sets per-layer cull distances for the main camera. Devices with under 1600 MB of memory get a
 * shorter layer-12 distance, a nearer far plane and a narrower field of view.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				float[] mydistances = new float[32];
				mydistances [8] = 120;
				mydistances [9] = 100;
				mydistances [10] = 220;

				if (SystemInfo.systemMemorySize < 1600) {
						mydistances [12] = 30;
						Camera.main.far = 120;
						Camera.main.fieldOfView = 30;
				} else {
						mydistances [12] = 50;
				}

				Camera.main.layerCullDistances = mydistances;
		}

}
