/*
 * Places one randomly chosen decal when the object starts. It optionally skips the decal half the
 * time. With getHit set, it casts short rays around the spawn point and projects the decal onto
 * the first surface hit, oriented by that surface's normal. Otherwise it projects the decal at the
 * object's own position and rotation.
 */
using UnityEngine;
using ch.sycoforge.Decal;
public class CreateDecal : MonoBehaviour {
    public EasyDecal[] DecalPrefab;
    private EasyDecal Decal;
    public bool nahoda = false;
    public bool getHit = true;
    void Start () {
        // The integer form of Random.Range returns 0 or 1, so with nahoda set about half of the
        // instances place nothing.
        if (Random.Range(0, 2) == 0 && nahoda) { return; }
        // The rays start from this lifted point, so the first 0.01 downward probe only reaches
        // 0.09 above the original position.
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);

        // The integer Random range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked.
        Decal = DecalPrefab[Random.RandomRange(0, DecalPrefab.Length)];
        if (getHit){
            RaycastHit hitInfo;
            // Probes go down, forward, right, left and back in three widening tiers: 0.01/0.02,
            // then 0.2/0.3, then 0.7/0.9. The first hit wins, so nearer surfaces beat farther ones
            // and down is tried first in each tier. If nothing is hit within 0.9, no decal is
            // placed.
            if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo, 0.01f)) {
                CreateMark(hitInfo);
                return;
            }else if (Physics.Raycast(transform.position, Vector3.forward, out hitInfo, 0.02f)) {
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.right, out hitInfo, 0.02f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.left, out hitInfo, 0.02f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, -Vector3.forward, out hitInfo, 0.02f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, -Vector3.up, out hitInfo, 0.2f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.forward, out hitInfo, 0.3f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.right, out hitInfo, 0.3f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.left, out hitInfo, 0.3f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, -Vector3.forward, out hitInfo, 0.3f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, -Vector3.up, out hitInfo, 0.7f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.forward, out hitInfo, 0.9f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.right, out hitInfo, 0.9f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, Vector3.left, out hitInfo, 0.9f)){
                CreateMark(hitInfo);
                return;
            }else if(Physics.Raycast(transform.position, -Vector3.forward, out hitInfo, 0.9f)){
                CreateMark(hitInfo);
                return;
            }
        }else{
            EasyDecal.Project(Decal.gameObject, transform.position, transform.rotation);
        }
	}
    void CreateMark(RaycastHit hit){
        // The decal is oriented along the hit surface's normal rather than the object's rotation.
        EasyDecal.Project(Decal.gameObject, hit.point, hit.normal);
    }
}
