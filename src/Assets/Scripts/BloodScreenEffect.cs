/*
 * Draws a blood overlay over the camera image by blitting through a material built from the shader
 * and two textures. Update eases the shared static amount toward a target set by
 * FadeToTargetBloodAmount, and ChangeBloodAmount sets it at once. In the editor outside play mode,
 * the inspector test value is used instead.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BloodScreenEffect : MonoBehaviour
{
	public float editorTestBloodAmount;
	public Texture2D mainTexture;
	public Texture2D bumpTexture;
	public Shader bloodShader;
	Material m_BloodMaterial;
	public float recoverToTargetAmountSpeed=3;

	public float edgeSharpness = 1.0f;
	public float distortion = 0.2f;
	static float ms_BloodAmount;
	static float ms_BloodFadeTargetAmount;

	void Awake()
	{
		m_BloodMaterial = new Material(bloodShader);
		m_BloodMaterial.SetTexture("_BumpMap", bumpTexture);
		m_BloodMaterial.SetTexture("_BlendTex", mainTexture);
	}
	void OnDestroy()
	{
		DestroyImmediate(m_BloodMaterial);
	}
	void Update()
	{
		// Each frame closes deltaTime times speed of the gap. At speed 3 and 60 fps that is about
		// 5% per frame.
		ms_BloodAmount = Mathf.Lerp(ms_BloodAmount, ms_BloodFadeTargetAmount, Time.deltaTime * recoverToTargetAmountSpeed);
	}
	public static void ChangeBloodAmount(float bloodAmount)
	{
		// Both values are set so that no fade follows the jump.
		ms_BloodAmount = bloodAmount;
		ms_BloodFadeTargetAmount = bloodAmount;
	}
	public static void FadeToTargetBloodAmount(float targetBloodAmount)
	{
		ms_BloodFadeTargetAmount = targetBloodAmount;
	}
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (Application.isPlaying == false)
		{
			if (m_BloodMaterial == null)
			{
				m_BloodMaterial = new Material(bloodShader);
				m_BloodMaterial.SetTexture("_BlendTex", mainTexture);
				m_BloodMaterial.SetTexture("_BumpMap", bumpTexture);
			}
			editorTestBloodAmount = Mathf.Clamp01(editorTestBloodAmount);
			m_BloodMaterial.SetFloat("_BlendAmount", editorTestBloodAmount);
		}
		else
		{
			ms_BloodAmount = Mathf.Clamp01(ms_BloodAmount);
			m_BloodMaterial.SetFloat("_BlendAmount", ms_BloodAmount);
		}
		m_BloodMaterial.SetFloat("_EdgeSharpness", edgeSharpness);
		m_BloodMaterial.SetFloat("_Distortion", distortion);
		Graphics.Blit(source, destination, m_BloodMaterial);
	}
}
