/*
 * Shows a short-lived number popup as a mesh built in code. Init fills vertices and UVs from an
 * atlas, either one fixed quad or one quad per digit, builds two triangles per quad and then calls
 * Begin. Begin sets a scale for each type and a random start offset and sideways direction. Update
 * then moves the object through a timed rise and a timed fall, and hands it to the resource
 * manager for removal when both end.
 */
using UnityEngine;

public class Damage : MonoBehaviour
{
    public bool effect = false;
    private float lifecircleB = 0.3f;
    private float lifecircleUp = 0.45f;
    private float lifecircle = 100.0f;
    private float lifecircleDown = 100.0f;
    Vector3 speed = new Vector3(0, 1 * 4, 0);
    Vector3 speedDown = new Vector3(0, 1 * 4, 0);
    bool isRun;
    private Mesh mMesh;
    private MeshFilter mFilter;
    private BetterList<Vector3> verts = new BetterList<Vector3>();
    private BetterList<Vector2> uvs = new BetterList<Vector2>();
    int beginPosx = 0;
    int mType = 0;
    float moveY;
    float recordMoveX;
    float moveSpeedYUp = 4;
    float moveSpeedYDown = 15;
    float moveX = 2;
    public void Begin()
    {
        switch (mType)
        {
            case 0:
                gameObject.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
                break;
            case 3:
                gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                break;
            case 1:
            case 2:
                gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                break;
        }
        // randomNum in [-1, 1) picks the drift side, and moveY starts at its magnitude; a negative
        // value negates the current moveX. Example: -0.6 gives moveX -2, moveY 0.6 and recordMoveX
        // -0.2.
        float randomNum = UnityEngine.Random.Range(-1f, 1f);
        if (randomNum < 0)
        {
            moveX = -moveX;
            moveY = -randomNum;
        }
        else
        {
            moveY = randomNum;
        }
        recordMoveX = randomNum / 3;
        transform.localPosition = new Vector3(recordMoveX, moveY, recordMoveX);
        // Resetting both phase timers restarts the animation; Update does nothing until isRun is
        // set.
        lifecircle = 0.0f;
        lifecircleDown = 0.0f;
        isRun = true;
    }

    /// <summary>
    /// Builds two triangles for each quad of four vertices, (i, i+1, i+2) and (i+2, i+3, i).
    /// indexCount must be 6 per quad, which Init passes as (size &gt;&gt; 1) * 3, so 8 vertices
    /// give 12 indices.
    /// </summary>
    int[] GenerateCachedIndexBuffer(int vertexCount, int indexCount)
    {
        int[] final_indices = new int[indexCount];
        int v = 0;

        for (int i = 0; i < vertexCount; i += 4)
        {
            final_indices[v++] = i;
            final_indices[v++] = (i + 1);
            final_indices[v++] = (i + 2);
            final_indices[v++] = (i + 2);
            final_indices[v++] = (i + 3);
            final_indices[v++] = (i + 0);
        }
        return final_indices;
    }

    public void Init(int type, string val)
    {
        mMesh = new Mesh();
        // Needs a MeshFilter on the same GameObject; the new mesh replaces whatever it held.
        mFilter = gameObject.GetComponent<MeshFilter>();
        mFilter.mesh = mMesh;
        mType = type;
        int size = 4;
        switch (type)
        {
            case 0:
                mMesh.vertices = new Vector3[] {
                 new Vector3(-3f,-1f,0f),
                 new Vector3(-3f,1f,0f),
                 new Vector3(3f,1f,0f),
                 new Vector3(3f,-1f,0f),
                };
                mMesh.uv = new Vector2[] {
                  new Vector2(0f,0f),
                  new Vector2(0f, 0.25f),
                  new Vector2(0.3f, 0.25f),
                  new Vector2(0.3f, 0.0f),
                                 };
                break;
            case 1:
            case 2:
            case 3:
                this.verts.Clear();
                this.uvs.Clear();
			      
				int length = val.Length;
			    
                // Digits are laid out left to right, one unit wide each, starting at x = -length,
                // so the text spans -length to 0. Example: "12" gives quads at x -2..-1 and -1..0.
                beginPosx = -length;
                size = length * 4;
                for (int i = 0; i < length; i++)
                {
                    // Each character must be a decimal digit, because int.Parse throws on anything
                    // else.
                    FormatNum(type, i, int.Parse(val[i].ToString()));
                }
                mMesh.vertices = verts.ToArray();
                mMesh.uv = uvs.ToArray();
                break;
        }
        int triangleCount = (size >> 1) * 3;
        int[] triangles = GenerateCachedIndexBuffer(size, triangleCount);
        mMesh.triangles = triangles;
        Begin();
    }

    void FormatNum(int type, int index, int num)
    {
        // Corners go bottom-left, top-left, top-right, bottom-right, matching the index order in
        // GenerateCachedIndexBuffer.
        verts.Add(new Vector3(beginPosx + index * 1, -1.0f, 0.0f));
        verts.Add(new Vector3(beginPosx + index * 1, 1.0f, 0.0f));
        verts.Add(new Vector3(beginPosx + (index + 1) * 1, 1.0f, 0.0f));
        verts.Add(new Vector3(beginPosx + (index + 1) * 1, -1.0f, 0.0f));
        // The UV column is the digit times 0.1 and the row is the type times 0.25. Example: digit
        // 1 with type 1 samples u 0.1..0.2 and v 0.25..0.5.
        uvs.Add(new Vector2(0.1f * num, 0.25f * type));
        uvs.Add(new Vector2(0.1f * num, 0.25f * (type + 1)));
        uvs.Add(new Vector2(0.1f * (num + 1), 0.25f * (type + 1)));

        uvs.Add(new Vector2(0.1f * (num + 1), 0.25f * type));
    }

    void Update()
    {
        if (isRun)
        {
            // The rise phase lasts about 0.45 s. Each step is (1.8 - 48 * t * t) * deltaTime, so
            // the upward speed starts near 1.8 and turns downward once t passes about 0.19. The
            // timer is advanced before the step is computed.
            if (lifecircle < lifecircleUp)
            {
                lifecircle += Time.deltaTime;
                var increment = (moveSpeedYUp * lifecircleUp - 12 * moveSpeedYUp * lifecircle * lifecircle) * Time.deltaTime;
                moveY = moveY + increment;
                recordMoveX += moveX * Time.deltaTime;
                speed = new Vector3(recordMoveX, moveY, recordMoveX);
                transform.localPosition = speed;
            }
            else if (lifecircleDown < lifecircleB)
            {
                lifecircleDown += Time.deltaTime;
                // The fall phase lasts about 0.3 s. y is set from moveY, which stays fixed after
                // the rise, minus 15 * t * (0.3 + t), and ends about 2.7 below it. The sideways
                // drift continues, with x and z moving together.
                var increment = moveY - moveSpeedYDown * lifecircleDown * (lifecircleB + lifecircleDown);
                recordMoveX += moveX * Time.deltaTime;
                speed = new Vector3(recordMoveX, increment, recordMoveX);
                transform.localPosition = speed;
            }
            else
            {
                // isRun is cleared before the object goes to the resource manager, so no further
                // frame moves it.
                isRun = false;
                Seed.App.game.resMgr.Destory(gameObject, false, true);
            }
        }
    }

    void OnComplete()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.42f, 0.42f, 0.5f), "time", 0.1f, "islocal", true));
    }
    
}
