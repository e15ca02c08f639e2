/*
 * Resizes a named GUI texture's inset and keeps its x and y: the width becomes xdashval and the
 * height xdashval / xval, both left in static fields by guiControl for the screen's shorter side.
 */
using UnityEngine;
using System;

public class GUIUtils {

	public static GUITexture FindAndFit(string name){
		GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		guiControl.buttoncalculations(inset.width, inset.height, 480, Math.Min(Screen.width, Screen.height));
		texture.pixelInset = new Rect(inset.x, inset.y, guiControl.xdashval, guiControl.xdashval / guiControl.xval);
		return texture;
	}
}
