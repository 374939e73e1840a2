// Stand-in for the NGUI widgets that the scripts set: they only hold their values.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";

	public Color color = Color.white;
}

public class UITexture : MonoBehaviour {

	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour {

	public float alpha = 1;
}

public class UIPlaySound : MonoBehaviour {

	public float volume = 1;
}
