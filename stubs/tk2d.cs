// Stand-in for 2D Toolkit (tk2d), which can't be had here: sprites, buttons and text meshes hold
// the state the game's scripts set. Art is a blank placeholder; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames = new string[0];

    /// <summary>The sprite's index among the collection's names, or -1.</summary>
    public int GetSpriteIdByName(string name)
    {
        return Array.IndexOf(spriteNames, name);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public int SortingOrder;
    public Color color = new Color(1, 1, 1, 1);
    public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
    public int spriteId;

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }
}

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public object messageArgument;

    /// <summary>A click on an enabled button of an active object sends its message to its target.</summary>
    public void Click()
    {
        if (Live && targetObject != null) targetObject.SendMessage(messageName, messageArgument);
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
