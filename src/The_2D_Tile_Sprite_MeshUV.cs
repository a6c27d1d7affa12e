using UnityEngine;

[System.Serializable]
public class The_2D_Tile_Sprite_MeshUV : MonoBehaviour {
	// The cell shown, in pixels from the sheet's top left.
	public float SpriteX;
	public float SpriteY;
	public float SpriteWidth;
	public float SpriteHeight;
	// The whole sheet, set with the prefab.
	public float TextureWidth;
	public float TextureHeight;
	/// <summary>
	/// Writes the cell's corners into the mesh as bottom left, bottom right, top left, top right.
	/// UV v grows upwards, so the sheet's top is v 1.
	/// </summary>
	public virtual void set_mesh_uv (){
		float left = SpriteX / TextureWidth;
		float right = (SpriteX + SpriteWidth) / TextureWidth;
		float top = 1 - SpriteY / TextureHeight;
		float bottom = 1 - (SpriteY + SpriteHeight) / TextureHeight;
		MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
		filter.mesh.uv = new Vector2[] { new Vector2(left, bottom), new Vector2(right, bottom), new Vector2(left, top), new Vector2(right, top) };
	}
}
