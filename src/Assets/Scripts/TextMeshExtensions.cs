using UnityEngine;

public static class TextMeshExtensions
{
	// Smanjuje characterSize dok tekst ne stane u sirinu dugmeta koje oznacava
	public static void AdjustFontSize(this TextMesh textMesh)
	{
		textMesh.AdjustFontSize(true, false);
	}

	// Smanjuje characterSize dok tekst ne stane u sirinu i/ili visinu dugmeta (roditelja teksta)
	public static void AdjustFontSize(this TextMesh textMesh, bool sirina, bool visina)
	{
		Transform dugme = textMesh.transform.parent;
		if(dugme == null || dugme.GetComponent<Renderer>() == null)
		{
			return;
		}
		Bounds okvir = dugme.GetComponent<Renderer>().bounds;
		if(okvir.size.x <= 0 || okvir.size.y <= 0)
		{
			return;
		}
		Renderer tekst = textMesh.GetComponent<Renderer>();
		for(int i = 0; i < 50; i++)
		{
			bool preSiroko = sirina && tekst.bounds.size.x > okvir.size.x;
			bool preVisoko = visina && tekst.bounds.size.y > okvir.size.y;
			if(!preSiroko && !preVisoko)
			{
				break;
			}
			textMesh.characterSize *= 0.9f;
		}
	}
}
