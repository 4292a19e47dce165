/*
 * Gives a rider and mount one shared skin index across the hair, mount, body and jockey materials.
 * In a scene with a Hud-tagged object, the player uses its saved ID and records it in the shared
 * materialsChecker list, and each AINPC picks an index not yet recorded. In other scenes, the
 * saved player ID is applied without recording it.
 */
using UnityEngine;

public class TextureHandler : MonoBehaviour
{
	
		public Material[] materialPonyHair;
		public SkinnedMeshRenderer[] RendererHair;

		public Material[] materialPonyMount;
		public SkinnedMeshRenderer[] RendererMount;

		public Material[] materialPonyBody;
		public SkinnedMeshRenderer RendererPonyBody;

		public Material[] materialJockey;
		public SkinnedMeshRenderer RendererJockey;




		// Use this for initialization
	void Start ()
	{
			if (GameObject.FindWithTag ("Hud")) {
				if (transform.CompareTag ("Player")) {
					SingletonForScripts <LevelsDataManager>.Instance.materialsChecker.Add (UserPrefs.playerID);
					setTexture (UserPrefs.playerID);
				} else if (transform.CompareTag ("AINPC")) {
					DecideNPCTexture ();
				}
		} else {
			setTexture (UserPrefs.playerID);
		}
	}

	void DecideNPCTexture ()
	{
			// An NPC takes the first free index from 0 to 4 other than the player's; if all are
			// taken, it keeps its current materials.
			for (int i =0; i<5; i++) {
					// Skipping playerID here keeps NPCs off the player's skin even if an NPC's
					// Start runs before the player's has recorded it.
					if (i != UserPrefs.playerID && !SingletonForScripts <LevelsDataManager>.Instance.materialsChecker.Contains (i)) {

							setTexture (i);
							SingletonForScripts <LevelsDataManager>.Instance.materialsChecker.Add (i);
							break;
					}
			}

	}

	/// <summary>
	/// The same index is read from all four material arrays, so each array must hold at least
	/// index+1 entries.
	/// </summary>
	public void setTexture (int index)
	{
			AssignMaterials (materialPonyHair, RendererHair, index);
			AssignMaterials (materialPonyMount, RendererMount, index);
			AssignMaterials (materialPonyBody, RendererPonyBody, index);
		AssignMaterials (materialJockey, RendererJockey, index);
	}
	
		void AssignMaterials (Material[] materialsArray, SkinnedMeshRenderer renderer, int index)
		{

				renderer.material = materialsArray [index];

		}

		void AssignMaterials (Material[] materialsArray, SkinnedMeshRenderer[] renderersArray, int index)
		{

				for (int i = 0; i<renderersArray.Length; i++) {

						renderersArray [i].material = materialsArray [index];
				}
				
		}
	
}
