using System;

/// <summary>
/// Reads Haxe arrays, which give null past their end instead of throwing.
/// </summary>
public class HxArray {
	public static object getChildByIndex ( Array array , int index ){
		if (index < 0 || index >= array.Length) {
			return null;
		}
		return array.GetValue(index);
	}
	public static int getLength ( Array array ){
		return array.Length;
	}
}
