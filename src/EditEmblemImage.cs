/*
 * Builds an emblem by stamping images onto a square back texture and cutting a centered region out
 * of it. Init must run first: it creates the back texture, sets the pivot to its center and stores
 * the cut size, and addTex and Clear return early until then. addTex pads the stamp into a square
 * large enough for any rotation, rotates it, optionally mirrors it, then copies its mostly opaque
 * pixels around the pivot, shifted by the given position. getApplyTex copies the cut size around
 * the pivot into a new texture and uploads it.
 */
using UnityEngine;

public class EditEmblemImage
{
	public class Point
	{
		public int	_nX;
		public int	_nY;

		public Point( int X, int Y )
		{
			_nX = X;
			_nY = Y;
		}

		/// <summary>
		/// Returns a new Point on every read, so fields initialised from it never share one
		/// instance.
		/// </summary>
		static public Point zero
		{
			get{
				return new Point( 0, 0 );
			}
		}
	}

	Texture2D	texBackImage = null;	// editing texture
	Point		pointPivot = Point.zero;		// center pivot
	Point		pointCutSize = Point.zero;	// final texture size

	public void	Init( Color colorClear, int nBackWidth = 256, int nBackHeight = 256, int nCutSizeX = 100, int nCutSizeY = 100 )
	{
		// Calling Init again destroys the earlier back texture before replacing it.
		if( texBackImage != null )
		{
			Object.Destroy( texBackImage );
			texBackImage = null;
		}

		texBackImage = new Texture2D( nBackWidth, nBackHeight );
		// Integer halving puts the pivot at 128 for the default 256 size; an odd size such as 255
		// gives 127.
		pointPivot = new Point( texBackImage.width / 2, texBackImage.height / 2 );
		pointCutSize = new Point( nCutSizeX, nCutSizeY );

		Clear( ref texBackImage, colorClear );
	}

	/// <summary>
	/// editor All reset.
	/// </summary>
	public void	Clear( Color colorClear )
	{
		if( texBackImage == null )
			return;

		Clear( ref texBackImage, colorClear );
	}

	/// <summary>
	/// Returns null before Init; otherwise it builds a new cut texture on each call.
	/// </summary>
	public Texture2D	getApplyTex()
	{
		if( texBackImage == null )
			return null;

		Texture2D		texFinalTexture = getCutSizeTex();
		texFinalTexture.Apply(); // 최종적으로 texture 데이터를 적용해준다.

		return texFinalTexture;
	}

	/// <summary>
	/// 이미지를 생성
	/// texAdd : 선택된 이미지
	/// nRot : 이미지에 적용할 회전값
	/// nReverseType : 좌우/상하 반전값
	/// nX, nY : stamp를 찍을 위치
	/// </summary>
	public void	addTex( Texture2D texAdd, int nRot, int nReverseType, int nX, int nY )
	{
		if( texBackImage == null )
			return;

		// Padding comes before rotation so rotated corners stay inside the square; mirroring is
		// applied to the rotated result.
		Texture2D		texEditor = getEditTex( texAdd );
		texEditor = getRotTex( texEditor, nRot );

		switch( nReverseType )
		{
		case 1 : // 좌우반전
			texEditor = getLeftRightInverseTex( texEditor );
			break;
		case 2 : // 상하반전
			texEditor = getTopDownInverseTex( texEditor );
			break;
		default : // 반전 없이
			break;
		}

		// texture 에 입히기
		stampMoveTex( texEditor, nX, nY );
	}

	/// <summary>
	/// Overwrites every pixel of the CPU-side copy with one colour; no Apply is done here.
	/// </summary>
	void	Clear( ref Texture2D texTarget, Color colorClear )
	{
		Color[] arrColorCache = texTarget.GetPixels();
		for( int i=0; i< arrColorCache.Length; ++i )
			arrColorCache[i] = colorClear;
		
		texTarget.SetPixels( arrColorCache );
	}

	Texture2D getTopDownInverseTex( Texture2D texTarget )
	{
		Texture2D output = new Texture2D( texTarget.width, texTarget.height );
		Clear( ref output, Color.clear );

		Color[] arrColorCache = texTarget.GetPixels();
		Color[] arrColor = output.GetPixels();
		for( int y=0; y < output.height; ++y )
		{
			for( int x=0; x < output.width; ++x )
			{
				// Row y goes to row height-1-y: in a 4-row texture, rows 0, 1, 2, 3 land on 3, 2,
				// 1, 0.
				arrColor[x + output.width * ( output.height - 1 - y )] = arrColorCache[x + output.width * y];
			}
		}
		output.SetPixels( arrColor );

		return output;
	}

	Texture2D getLeftRightInverseTex( Texture2D texTarget )
	{
		Texture2D output = new Texture2D( texTarget.width, texTarget.height );
		Clear( ref output, Color.clear );

		Color[] arrColorCache = texTarget.GetPixels();
		Color[] arrColor = output.GetPixels();
		for( int y=0; y < output.height; ++y )
		{
			for( int x=0; x < output.width; ++x )
			{
				// Column x goes to column width-1-x within the same row, mirroring left to right.
				arrColor[output.width - 1 - x + output.width * y] = arrColorCache[x + output.width * y];
			}
		}
		output.SetPixels( arrColor );

		return output;
	}

	/// <summary>
	/// 이미지를 원하는 크기로 잘라준다
	/// </summary>
	Texture2D getCutSizeTex()
	{
		Texture2D	texFinalTexture = new Texture2D( pointCutSize._nX, pointCutSize._nY, TextureFormat.ARGB32, true );
		texFinalTexture.wrapMode = TextureWrapMode.Clamp;

		// Reads a block centered on the pivot: with a 256 back and a 100 cut, the pivot is 128 and
		// the block starts at 128-50 = 78, covering 78 to 177 on each axis.
		Color[] arrColorCache = texBackImage.GetPixels( pointPivot._nX - (pointCutSize._nX/2), pointPivot._nY - (pointCutSize._nY/2), texFinalTexture.width, texFinalTexture.height );
		texFinalTexture.SetPixels( arrColorCache );

		return texFinalTexture;
	}

	/// <summary>
	/// 이미지를 x, y 만큼의 값으로 붙어준다
	/// </summary>
	void stampMoveTex( Texture2D texTarget, int nTexX, int nTexY ) // texTarget -> stamp 찍을 texture
	{
		// stamp 찍을 texture 를 전체 길이로 저장함
		Color[] arrStampPixels = texTarget.GetPixels();  // stamp 찍을 image 를 전체길이로 받음
		// Works on CPU-side pixel arrays and writes the back image once at the end.
		Color[] arrEditPixels = texBackImage.GetPixels();

		int	nImageX = texTarget.width/2;
		int	nImageY = texTarget.height/2;

		// image를 위치시킬 x, y 값 얻음
		int	nPutX = pointPivot._nX - nImageX + nTexX;
		// nTexX shifts right, but nTexY is subtracted, so a larger nY lowers the row index. With a
		// 256 back, a 141 stamp (half 70), nX 10 and nY 5: nPutX = 128-70+10 = 68 and nPutY =
		// 128-70-5 = 53.
		int	nPutY = pointPivot._nY - nImageY - nTexY;

		for( int y=0; y< texTarget.height; ++y )
		{
			for( int x=0; x< texTarget.width; ++x )
			{
				Color	curColor = arrStampPixels[x + texTarget.width * y];

				// 투명 값은 뿌리지 않음.
				if( curColor.a <= 0.2f )
					continue;

				// Pixels that fall outside the work texture are not drawn.
				if( nPutX + x < 0 || nPutX + x >= texBackImage.width || nPutY + y < 0 || nPutY + y >= texBackImage.height )
					continue;

				// Flattened index of row nPutY+y, column nPutX+x. Pixels with alpha at or below
				// 0.2 were skipped above, and the rest replace the back pixel with no blending.
				arrEditPixels[texBackImage.width*nPutY + nPutX + (x+texBackImage.width*y)] = curColor;
			}
		}

		texBackImage.SetPixels( arrEditPixels );
	}

	Texture2D	getEditTex( Texture2D texOrigin )
	{
		float	fPivium = texOrigin.width > texOrigin.height ? texOrigin.width : texOrigin.height;	// 비교 출력
		// Side of a square that holds the larger edge's diagonal: for a 100 by 60 image, sqrt(100²
		// × 2) ≈ 141.4, truncated to 141, and the image is pasted at offset (20, 40).
		int		nSize = (int)Mathf.Sqrt( Mathf.Pow( fPivium, 2 ) * 2 );

		Texture2D	texEditTex = new Texture2D( nSize, nSize, TextureFormat.ARGB32, false );
		Clear( ref texEditTex, Color.clear );
		
		texEditTex.SetPixels( ( texEditTex.width - texOrigin.width ) /2, ( texEditTex.height - texOrigin.height ) /2, texOrigin.width, texOrigin.height, texOrigin.GetPixels() );

		return texEditTex;
	}

	/// <summary>
	/// Rotates by inverse mapping: each destination pixel samples the source at its rotated
	/// position using a nearest-pixel lookup, so the destination has no gaps.
	/// </summary>
	Texture2D	getRotTex( Texture2D tex, float angle )
	{
		Texture2D	dst = new Texture2D( tex.width, tex.height );
		int		i, j;
		float	x_, y_, x, y;

		int		cx = tex.width;
		int		cy = tex.height;
		// Rotated position of the corner (-w/2, -h/2) about the center, moved back into texture
		// space; sampling starts from here.
		float	x_left = rot_x( angle, -cx / 2f, -cy / 2f ) + cx / 2f;
		float	y_top = rot_y( angle, -cx / 2f, -cy / 2f ) + cy / 2f;
		// Per-step offsets: x_sx/y_sx is one rotated step along destination y (inner j loop), and
		// x_sy/y_sy is one step along destination x (outer i loop).
		float	x_sx = rot_x( angle, 0, 1 );
		float	y_sx = rot_y( angle, 0, 1 );
		float	x_sy = rot_x( angle, 1, 0 );
		float	y_sy = rot_y( angle, 1, 0 );

		x_ = x_left;
		y_ = y_top;
		for( i=0; i<tex.width; ++i )
		{
			x = x_;
			y = y_;
			for( j=0; j<tex.height; ++j )
			{
				// The step is added before sampling, so each column's samples begin one rotated
				// unit past its start point.
				x += x_sx;
				y += y_sx;

				dst.SetPixel( ( int )Mathf.Floor( i ) , ( int )Mathf.Floor( j ), getPixel( tex, x,y ) );
			}
			x_ += x_sy;
			y_ += y_sy;
		}

		return dst;
	}

	Color	getPixel( Texture2D tex, float x, float y )
	{
		Color	result;

		int		xx = (int)Mathf.Floor( x );
		int		yy = (int)Mathf.Floor( y );
		// Points outside the source give transparent pixels, so padding and rotated-out areas stay
		// clear.
		if( xx > tex.width || xx < 0 || yy > tex.height || yy < 0 )
		{
			result = Color.clear;
		}
		else
		{
			result = tex.GetPixel( xx, yy );
		}

		return result;
	}

	/// <summary>
	/// Standard 2D rotation by an angle in degrees: rot_x gives x·cos − y·sin and rot_y gives x·sin
	/// + y·cos; at 90°, (1, 0) maps to (0, 1).
	/// </summary>
	float rot_x( float angle, float x, float y )
	{
		float cos = Mathf.Cos( angle / 180.0f * Mathf.PI );
		float sin = Mathf.Sin( angle / 180.0f * Mathf.PI );
		return ( x * cos + y * ( -sin ) );
	}

	float rot_y( float angle, float x, float y )
	{
		float cos = Mathf.Cos( angle / 180.0f * Mathf.PI );
		float sin = Mathf.Sin( angle / 180.0f * Mathf.PI );
		return ( x * sin + y * cos );
	}
}
