/*
 * Editor helper, run from the context menu, that clones the sprite's object `times` times along
 * one direction. Each clone is offset by the sprite's bounds size times its index, so the copies
 * sit edge to edge. It then numbers the clones and the original. For example, with a width of 2,
 * times 3 and Left, the clones sit at x - 2, x - 4 and x - 6 and are named base1 to base3, while
 * the original becomes base0.
 */
using UnityEngine;

public class TiledSprite : MonoBehaviour {

    public enum Direction {Up, Right, Down, Left}
	public SpriteRenderer spriteRenderer;
    public int times;
    public Direction direction = Direction.Left;
    /// <summary>
    /// This field hides the inherited name; when empty, the object's own name is used as the base.
    /// </summary>
    public string name = string.Empty;

    [ContextMenu("Tiled")]
	public void Tiled() {
        // Sprite bounds are in the sprite's own units, so the offsets match the world spacing only
        // at unit scale without rotation.
        Bounds spriteBounds = spriteRenderer.sprite.bounds;
        Vector3 boundsSize = spriteBounds.size;
        Transform trans = spriteRenderer.transform;
        GameObject go = spriteRenderer.gameObject;
        GameObject instance;
        // If times is 0 or less, no clones are made, but the original is still renamed.
        for (int c = 1; c <= times; c++)
        {
            if (direction == Direction.Up)
            {
                instance = Instantiate(go, trans.position + new Vector3(0, boundsSize.y * c, 0), trans.rotation) as GameObject;
                if (name == string.Empty)
                    instance.name = go.name + c;
                else
                    instance.name = name + c;
            }
            if (direction == Direction.Down)
            {
                instance = Instantiate(go, trans.position + new Vector3(0, -boundsSize.y * c, 0), trans.rotation) as GameObject;
                if (name == string.Empty)
                    instance.name = go.name + c;
                else
                    instance.name = name + c;
            }
            if (direction == Direction.Right)
            {
                instance = Instantiate(go, trans.position + new Vector3(boundsSize.x * c, 0, 0), trans.rotation) as GameObject;
                if (name == string.Empty)
                    instance.name = go.name + c;
                else
                    instance.name = name + c;
            }
            if (direction == Direction.Left)
            {
                instance = Instantiate(go, trans.position + new Vector3(-boundsSize.x * c, 0, 0), trans.rotation) as GameObject;
                if (name == string.Empty)
                    instance.name = go.name + c;
                else
                    instance.name = name + c;
            }
        }
        // Renamed last, so the clones take the old name as their base. With an empty name, running
        // the command again appends another 0, as in base0 becoming base00.
        if (name == string.Empty)
            go.name = go.name + 0;
        else
            go.name = name + 0;
    }
}
