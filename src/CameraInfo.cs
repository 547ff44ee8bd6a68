/*
 * Component exposing a camera's depth texture mode, rendering path and post-effect count as public
 * fields.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/Camera Info")]
public class CameraInfo : MonoBehaviour
{
	// help fields
	public DepthTextureMode currentDepthMode;
	public RenderingPath currentRenderPath;
	public int recognizedPostFxCount;
}
