// Stand-in of the native share plugin (not its code): it holds the picture handed to it for
// sharing; there is no share sheet here.
using UnityEngine;

public class GeneralSharing : MonoBehaviour
{
    public static GeneralSharing instance;
    public Texture2D MyImage;

    void Start()
    {
        instance = this;
    }
}
