/*
 * On Awake, replaces the terrain's splat textures with the snow set.
 */
using UnityEngine;

public class SceneMaterialChanger : MonoBehaviour
{
    public Material[] environmentMaterials;
    public Texture[] simpleTextures;
    public Texture[] snowTextures;
    public Texture2D[] terrainTexturesSnow;
    public Texture2D[] terrainTexturesSimple;
    public Terrain terrainObject;

    void Awake()
    {
        
        SetTerrainSplatMap(terrainObject, terrainTexturesSnow);
    }

    void SetTerrainSplatMap(Terrain terrain, Texture2D[] textures)
    {
        TerrainData data = terrain.terrainData;
        // One prototype is built per existing splat layer, so the texture array must be at least
        // that long; only the texture is set on each new prototype.
        SplatPrototype[] terrainTextures = new SplatPrototype[data.splatPrototypes.Length];
        for (int i = 0; i < data.splatPrototypes.Length; i++)
        {
            terrainTextures[i] = new SplatPrototype();
            terrainTextures[i].texture = textures[i];
        }
        data.splatPrototypes = terrainTextures;
    }

}
