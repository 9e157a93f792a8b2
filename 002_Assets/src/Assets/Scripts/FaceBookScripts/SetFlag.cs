/*
 * Loads the home and away flag textures from Resources by path and sets them as the main texture
 * on the two flag materials.
 */
using UnityEngine;

public class SetFlag : MonoBehaviour
{
    public Material matFlagHome;
    public Material matFlagAway;

    public void setFlags(string flagHomePath, string flagAwayPath)
    {
        Texture tex = Resources.Load(flagHomePath) as Texture;
        matFlagHome.SetTexture("_MainTex", tex);
        tex = Resources.Load(flagAwayPath) as Texture;
        matFlagAway.SetTexture("_MainTex", tex);
    }

}
