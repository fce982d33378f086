/*
 * Builds a fading ribbon mesh behind a moving transform while time is above zero. Each frame it
 * samples a new section when the transform has moved more than minDistance, drops sections older
 * than time, and rebuilds a quad strip of the given height along each section's up direction.
 * Colour and u run from start to end by age, and the mesh is cleared once time runs out.
 */
using UnityEngine;
using System.Collections.Generic;

class TronTrailSection {
    /// <summary>
    /// One trail sample: world position, time taken and world up direction.
    /// </summary>
    public Vector3 point;
    public Vector3 upDir;
    public float time;
	
    public TronTrailSection(Vector3 p, float t, Vector3 up)
    {
        point = p;
        time = t;
        upDir = up;
    }
}

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class WeaponTrail : MonoBehaviour {
	public float height = 2.0f;
	public float time = 0;
	public float minDistance = 0.1f;
	public Color startColor = Color.white;
	public Color endColor = new Color(1f,1f,1f,0f);
   	private List<TronTrailSection> sections = new List<TronTrailSection>();
	private Vector3 position;	
    private TronTrailSection currentSection;
    private Matrix4x4 localSpaceTransform;
    private Mesh mesh;
    private Vector3[] vertices;
    private Color[] colors;
    private Vector2[] uv;

	private bool isClear = true;

    // Use this for initialization
    void Awake () {
		MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		mesh = filter.mesh;
	}

	void LateUpdate () {
		// time is both the remaining active duration and the section lifetime used in UpdateTrail,
		// so the trail shortens as it counts down.
		if (time > 0) {
			Itterate (Time.time);
			UpdateTrail (Time.time);
			time -= Time.deltaTime;
			isClear = false;
		} else {
			// isClear limits ClearTrail to one call after the trail ends.
			if (isClear)
				return ;
			ClearTrail ();
		}
	}
	
	public void Itterate (float itterateTime) {
		position = transform.position;
		// Squared distances avoid a square root; newer sections go at index 0.
		if (sections.Count == 0 || (sections[0].point - position).sqrMagnitude > minDistance * minDistance) {
            TronTrailSection section = new TronTrailSection(
                position,
                itterateTime,
                transform.TransformDirection(Vector3.up));
            sections.Insert(0, section);
		}
	}

    public void UpdateTrail(float currentTime)
    {
        mesh.Clear();

        // The oldest sections sit at the end, so expired ones are trimmed from there.
        while (sections.Count > 0 && currentTime > sections[sections.Count - 1].time + time)
        {
            sections.RemoveAt(sections.Count - 1);
        }

        // A quad needs at least two sections.
        if (sections.Count < 2)
        {
            return;
        }

        // setup vertices
        vertices = new Vector3[sections.Count * 2];
		colors = new Color[sections.Count * 2];
        uv = new Vector2[sections.Count * 2];

        currentSection = sections[0];

        // Vertices are stored in local space because the mesh is drawn with this transform.
        localSpaceTransform = transform.worldToLocalMatrix;

        for (int i = 0; i < sections.Count; i++)
        {
            currentSection = sections[i];

            float r = 0;
            if (i != 0)
            {
                // Age as a fraction of lifetime, with the newest section fixed at 0, e.g. time 0.5
                // and age 0.25 give r 0.5, a halfway colour.
                r = Mathf.Clamp01((currentTime - currentSection.time) / time);
            }

			Vector3 upDir = currentSection.upDir;
            // Even indices are the base points, odd indices the points raised by height.
            vertices[i * 2] = localSpaceTransform.MultiplyPoint(currentSection.point);
            vertices[i * 2 + 1] = localSpaceTransform.MultiplyPoint(currentSection.point + (upDir * height));

            uv[i * 2] = new Vector2(r, 0);
            uv[i * 2 + 1] = new Vector2(r, 1);

			Color lerpColor = Color.Lerp(startColor, endColor, r);

			colors[i * 2] = lerpColor;
			colors[i * 2 + 1] = lerpColor;
        }


        // setup triangles
        int[] tris = new int[(sections.Count - 1) * 2 * 3];  // 2 Triangles * 3 verts each * number of sections - 1
        // Section i and i+1 form two triangles, (2i, 2i+1, 2i+2) and (2i+2, 2i+1, 2i+3); e.g. 3
        // sections give 6 vertices and 12 indices.
        for (int i = 0; i < tris.Length / 6; i++)
        {
            tris[i * 6] = i * 2;
            tris[i * 6 + 1] = i * 2 + 1;
            tris[i * 6 + 2] = i * 2 + 2;

            tris[i * 6 + 3] = i * 2 + 2;
            tris[i * 6 + 4] = i * 2 + 1;
            tris[i * 6 + 5] = i * 2 + 3;
        }

        // Vertices are assigned before triangles so every index refers to an existing vertex.
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.uv = uv;
        mesh.triangles = tris;

    }

	/// <summary>
	/// Clears the trail.
	/// </summary>
	public void ClearTrail() {
		// mesh is null until Awake has run.
		if (mesh != null) {
			mesh.Clear ();
			sections.Clear();
		}
		isClear = true;
	}

	/// <summary>
	/// ATKs the range.
	/// </summary>
	/// <returns>The range.</returns>
	public float ATKRange() {
		// Reach from the parent to the trail's top, e.g. an offset of 0.3 plus height 2 gives 2.3.
		float start = Vector3.Distance (transform.position, transform.parent.position);
		float end = start + height;
		return end;
	}
}
