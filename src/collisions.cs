/*
 * Declares a MonoBehaviour with working fields for a pair of colliding objects, covering contacts,
 * parents, colliders, forces, speeds, normals and point lists. Its Unity callbacks Start, Update,
 * OnTriggerEnter and OnCollisionEnter, along with DoCollision and the point-sorting method, all
 * have empty bodies. So neither the fields nor the callbacks change anything in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Collisions : MonoBehaviour {
	
	ContactPoint contact;
	ContactPoint contactA;
	ContactPoint contactB;
	
	GameObject objectA;
	Transform parentA;
	GameObject objectB;
	Transform parentB;
	Collider objectACollider;
	Collider objectBCollider;
	
	Vector3 forceA;
	Vector3 forceB;
	
	float speedA;
	float speedB;
	
	float sideSpeedA;
	float sideSpeedB;
	
	Vector3 objAPosition;
	Vector3 objAFrontNormal;
	Vector3 objBPosition;
	Vector3 objBFrontNormal;
	
	
	Vector3 speedVectorA;
	Vector3 speedVectorANormal;
	Vector3 speedVectorB;
	
	Vector3 sideSpeedVectorA;
	Vector3 sideSpeedVectorB;
	
	Vector3 collidedVectorA;
	Vector3 collidedVectorB;
	
	Vector3 contactForceA;
	
	Collision myColl;
	
	Vector3 collisionPoint;
	Vector3 collisionNormal;
	Vector3 collisionVectorA;
	
	float distFromCenterToImpact;
	
	
	float newPosA;
	
	List<Vector2> initPointsList;
	List<Vector2> resultPointsList;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
	}
	
	void OnCollisionEnter(Collision myCollision)
	{
 	}
	
	void DoCollision(GameObject objA, GameObject objB)
	{
	}
	
	void sortPolygonPointsClockWise()
	{
		
	}
	
	
}
