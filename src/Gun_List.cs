/*
 * Keeps only the Guns entry at Index active and falls back to index 0 when that gun has both ammo
 * and rounds at 0. SetWeapon switches guns and refills them, and AddRound refills the current gun.
 * Every entry needs an abstract_Gun component.
 */
using UnityEngine;

public class Gun_List : MonoBehaviour {

    public int Index;
    public GameObject[] Guns;
    public GameObject currentGun;

	void Start () {

	}

    public void SetWeapon(int i) {
        Index = i;
        currentGun = Guns[Index];
        currentGun.GetComponent<abstract_Gun>().rounds = currentGun.GetComponent<abstract_Gun>().maxrounds;
        currentGun.GetComponent<abstract_Gun>().ammo = currentGun.GetComponent<abstract_Gun>().maxammo;
    }

    public void AddRound()
    {
        currentGun.GetComponent<abstract_Gun>().rounds = currentGun.GetComponent<abstract_Gun>().maxrounds;
        currentGun.GetComponent<abstract_Gun>().ammo = currentGun.GetComponent<abstract_Gun>().maxammo;
    }
    // Update is called once per frame
    void Update () {

        // An Index outside the array throws here, and Update then stops.
        for (int i = 0; i < Index; i++) {
            Guns[i].SetActive(false);
        }
        Guns[Index].SetActive(true);
        for (int i = Index + 1; i < Guns.Length; i++) {
            Guns[i].SetActive(false);
        }

        currentGun = Guns[Index];
        abstract_Gun GunSettings = currentGun.GetComponent<abstract_Gun>();
        // If gun 0 is empty too, it simply stays selected.
        if (GunSettings.ammo == 0 && GunSettings.rounds == 0) {
            Index = 0;
        }
	}
}
