/*
 * Endlessly ping-pongs a UILabel's color between m_from and m_to, starting toward m_to. Each leg
 * lasts m_time / m_speed seconds, so the defaults give 2 seconds and an m_speed of 2 gives 1
 * second. Without a UILabel on this GameObject, nothing runs.
 */
using UnityEngine;
using System.Collections;

public class XTwoColorBlending : MonoBehaviour {

	private UILabel _m_label;

	public Color m_from = Color.white;
	public Color m_to = Color.black;
	public float m_time = 2.0f;
	public float m_speed = 1.0f;


	void Awake(){
		_m_label = GetComponent<UILabel>();
	}


	void Start(){
		
		if( _m_label != null ){
			StartCoroutine( Blending() );
		}

	}

	IEnumerator Blending(){
		bool isInverse = true;

		while(true){
			isInverse = !isInverse;

			float timer1 = Time.time;
			
			while( (Time.time - timer1) <= m_time * (1.0f / m_speed) ){
				float t = 0f;
				if( !isInverse ){
					t = Mathf.Clamp01( (Time.time - timer1) / (m_time * (1.0f / m_speed) ) );
				}
				else{
					t = 1.0f - Mathf.Clamp01( (Time.time - timer1) / (m_time * (1.0f / m_speed) ) );
				}

				_m_label.color = Color.Lerp(m_from, m_to, t);

				yield return null;
			}


			yield return null;
		}
	}
}
