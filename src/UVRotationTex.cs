/*
 * Spins a UITexture's image around its center by giving its material a "_Rotation" matrix each
 * frame, turning at _fSpeed degrees per second of Time.time.
 */
using UnityEngine;

public class UVRotationTex : MonoBehaviour
{
	public float	_fSpeed;
	
	UITexture	m_texRotation;

	// Use this for initialization
	void Start()
	{
		m_texRotation = GetComponent<UITexture>();
	}

	// Update is called once per frame
	void Update()
	{
		if( m_texRotation == null )
			return;

		Matrix4x4	valPre = Matrix4x4.TRS( Vector3.one * 0.5f, Quaternion.Euler( 0, 0, Time.time * _fSpeed ), new Vector3( 1, 1, 1 ) );
		Matrix4x4	valPost = Matrix4x4.TRS( Vector3.one * -0.5f, Quaternion.identity, new Vector3( 1, 1, 1 ) );

		// valPost applies first: it shifts the center (0.5, 0.5) to the origin, then valPre
		// rotates and shifts it back.
		Matrix4x4	valValue = valPre * valPost;

		m_texRotation.material.SetMatrix( "_Rotation", valValue );
	}
}
