/*
 * Controls a floating hit-point label: it removes its own object two seconds after it starts, and
 * BeGreen or BeRed recolour its "hp txt" child text.
 */
using UnityEngine;

public class HPIndicatorController : MonoBehaviour
{

    Color32 colorGreen = new Color32(2, 230, 44, 255);
    Color32 colorRed = new Color32(210, 0, 0, 255);

    

	// Use this for initialization
	void Start ()
    {
        // Invoke calls the method by name, so renaming DestroyMe would stop the removal.
        Invoke("DestroyMe", 2f);
	}
    void DestroyMe()
    {
        Destroy(gameObject);
    }
    public void BeGreen()
    {
        transform.FindChild("hp txt").GetComponent<TextMesh>().color = colorGreen;
    }
    public void BeRed()
    {
        transform.FindChild("hp txt").GetComponent<TextMesh>().color = colorRed;
    }
}
