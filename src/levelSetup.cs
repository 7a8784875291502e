/*
 * Derives a level's starting row count, drop frequency, time limit and drop cap from a table with
 * one digit per level. Call getNombreDeLigneAuDepart first for the same level, because the other
 * getters switch on the row count it caches in a field.
 */
using UnityEngine;

public class levelSetup : MonoBehaviour
{
	private int nombreDeLigneAuDepart;
	private float dropFreq;
	private int gameTime;
	private int maxDroppedObjects;
	
	private const string nombreLigneAuDepartString="394625678402389465395024503426749350632785930435204673068506293047243703592304068502833426503834952467504285393564304529474934550569345466603429454809334337297333064852934304729799734457087344337630486436863405236589633547363343545375809434606793456407733460436303554392345067895370335789064763";
	public int getNombreDeLigneAuDepart(int level){
		// Reads the digit at index level - 1, and a digit of 0 means 10 rows.
		nombreDeLigneAuDepart= (int)char.GetNumericValue(nombreLigneAuDepartString, level - 1);
		if (nombreDeLigneAuDepart == 0) {
			nombreDeLigneAuDepart = 10;		
		}
		return nombreDeLigneAuDepart;
	}

	public float getDropFreq(int level){
		switch (nombreDeLigneAuDepart) {
			case 2:
				dropFreq = 1.65f;
				break;
			case 3:
			case 4:
			case 6:
				dropFreq = 4f;
				break;
			case 7:
			case 8:
			case 9:
			case 10:
				dropFreq = 2.05f;
				break;
		}
		return dropFreq;
	}

	public int getGameTime(int level){
		switch (nombreDeLigneAuDepart) {
			case 2:
				gameTime = 45;
				break;
			case 3:
			case 4:
			case 5:
			case 6:
			if (level == 1) {
					gameTime=90;
				} else {
					// Level 10 gives 150 - 3*10 = 120 s, so results run from 90 to 150.
					gameTime = 150 - (level%7)*10;
				}
				break;
			case 7:
			case 8:
			case 9:
			case 10:
				gameTime = 30;
				break;
		} 
		return gameTime;
	}

	public int getMaxDroppedObjects(int level){
		switch (nombreDeLigneAuDepart) {
			case 2:
				maxDroppedObjects = 8;
				break;
			case 3:
			case 4:
			case 5:
			// A cosine over a seven-level cycle gives 4 to 8, and level 7 gives 8.
			maxDroppedObjects = Mathf.RoundToInt(6+2*Mathf.Cos(level*2*Mathf.PI/7));
				break;
			case 6:
				maxDroppedObjects = 5;
				break;
			case 7:
			case 8:
			case 9:
			case 10:
				// A sine over a nine-level cycle rounds to 1, 2 or 3, and level 9 gives 2.
				maxDroppedObjects = Mathf.RoundToInt(2+Mathf.Sin(level*2*Mathf.PI/9));
			break;
		} 
		return maxDroppedObjects;
	}
}     
