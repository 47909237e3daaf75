/*
 * While the attached sphere collider is enabled, each frame probes a 0.5-radius sphere ahead on
 * the side the x scale faces, and logs every object tagged Enemy.
 */
using UnityEngine;

public class Char_OnKick : MonoBehaviour {

    public SphereCollider trigger;

    void Start()
    {
        trigger = GetComponent<SphereCollider>();
    }

    void Update()
    {
        if (trigger.enabled) {
            Vector3 offset = new Vector3(1.8379f, 0.5f, 0f);
            // Sign mirrors the x offset only; scale magnitude is ignored.
            Collider[] hitColliders = Physics.OverlapSphere(transform.position + new Vector3(offset.x * Mathf.Sign(transform.localScale.x), offset.y, offset.z), 0.5f);
            foreach (Collider hit in hitColliders)
            {
                // The overlap can include this object's own colliders, so they are skipped.
                if (hit.gameObject != transform.gameObject && hit.gameObject.tag == "Enemy")
                {
                    Debug.Log("Kicked Enemy");
                }
            }
        }
    }
}
