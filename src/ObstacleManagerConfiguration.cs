using UnityEngine;

/*
Describe los atributos y los valores que va a tener un objeto obstáculo, que contiene el obstacle manager.
Determina su tiempo de disparo mínimo, su tiempo de disparo máximo, su probabilidad de disparo de acuerdo
a los otros obstáculos que puedan haber, y la cantidad de puntos que se le restan a Cochi cuando le impacta,
(Paralelos a los que obstáculos generados a partir de comidas malas)
*/

[System.Serializable]
public class ObstacleManagerConfiguration{

	#region Attributes
	public float minShootTime;							//Tiempo de disparo mínimo
	public float maxShootTime;							//Tiempo de disparo máximo
	public float probability;							//Probabilidad de disparo
	/// <summary>
	/// Passed on to Dizzy and subtracted from the character's weight there.
	/// </summary>
	public float pointsToSubstract;						//Puntos que se le restan a Cochi
	#endregion
}
