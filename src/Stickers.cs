/*
 * Applies one material, chosen by index from matList, to every sticker renderer; the index must
 * lie within matList.
 */
using UnityEngine;

public class Stickers : MonoBehaviour {

    public MeshRenderer[] stickersList;
    public Material[] matList;

    public void StickersTexturesChange(int index)
    {
        for(int i = 0; i < stickersList.Length; i++)
        {
            stickersList[i].material = matList[index];
        }
    }
}
