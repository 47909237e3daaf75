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
            Vector3 lol = new Vector3(1.8379f, 0.5f, 0f);
            // Sign scales the whole offset, so facing left also moves the sphere 0.5 down; scale
            // magnitude is ignored.
            Collider[] hitColliders = Physics.OverlapSphere(transform.position + (lol * Mathf.Sign(transform.localScale.x)), 0.5f);
            foreach (Collider hit in hitColliders)
            {
                if (hit.gameObject != transform.gameObject && hit.gameObject.tag == "Enemy")
                {
                    Debug.Log("Kicked Enemy");
                }
            }
        }
    }
}
