using UnityEngine;

public class OrthgralOutline : MonoBehaviour
{
    private Material materialRef;
    public Color outline_color = Color.green;

    // 화면 높이를 기준으로 선의 두께를 정한다.
    public float outline_size = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        // Renderer.material returns a per-renderer instance, so the values set below affect only
        // this object.
        materialRef = GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by orthographicSize keeps the line a fixed share of screen height as the camera
        // zooms; size 5 with 0.2 gives 1.0.
        float outline = Camera.main.orthographicSize * outline_size;

        materialRef.SetFloat("_Outline", outline);
        materialRef.SetColor("_OutlineColor", outline_color);
    }
}
