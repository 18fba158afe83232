/*
 * Each time the object is enabled, steps its renderer's texture through one array at 0.05 seconds
 * per frame and stops on the last texture. Id 0 uses textures, any other Id uses texturesCoin; ten
 * textures take about half a second.
 */
using UnityEngine;
using System.Collections;

public class _ParticleEffect : MonoBehaviour {
    public Texture2D[] textures;
    public Texture2D[] texturesCoin;
    public int Id;
    void Start()
    {
    }
    void OnEnable()
    {
        StartCoroutine(AnimateTextures());
    }

    IEnumerator AnimateTextures()
    {
        int i = 0;
        int length = 0;
        
        if (Id == 0)
            length = textures.Length;
        else
            length = texturesCoin.Length;
        while (i != length)
        {
            if (Id == 0)
                GetComponent<Renderer>().material.mainTexture = textures[i];
            else
            {
                GetComponent<Renderer>().material.mainTexture = texturesCoin[i];
            }
            yield return new WaitForSeconds(0.05f);
            i++;
        }
    }

}
