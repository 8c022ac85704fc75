/*
 * Carries one hit's damage, push force and struck body part to EnemyHealth.
 */
using UnityEngine;

public class ShotDemage  {
	
	public float _bulletDemage;
	public Vector3 _bulletForceDirection;
	public float _bulletImpactFoce;
	public RAG_DOLL_BODY_PARTS _shotHitPart;

}
