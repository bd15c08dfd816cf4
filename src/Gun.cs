using UnityEngine;

/// <summary>
/// The weapon the scene carries; its light is its own sprite's colour.
/// </summary>
public class Gun : Weapon
{
    public override void SetColor(Color32 color)
    {
        GetComponent<SpriteRenderer>().color = color;
    }
}
