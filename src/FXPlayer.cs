/*
 * Plays particle effects by name from prefabs assigned in the inspector. Start indexes
 * ParticlePrefabs by prefab name into particleDict. PlayFX and PlayFXOneShot clone a prefab under
 * this transform at a given position. PlayFX also records the clone in playingDict until its
 * AutoDestroy callback removes it. A name still recorded is not started again, and IsFXPlaying
 * reports that record.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXPlayer : MonoBehaviour {

    public List<ParticleSystem> ParticlePrefabs = new List<ParticleSystem>();
    /// <summary>
    /// 原始FX資料
    /// </summary>
    private Dictionary<string, ParticleSystem> particleDict = new Dictionary<string, ParticleSystem>();
    /// <summary>
    /// 播放中FX資料
    /// </summary>
    private Dictionary<string, ParticleSystem> playingDict = new Dictionary<string, ParticleSystem>();
	#region MonoBehaviour
	
    // Use this for initialization
	void Start () 
	{
        this.prepareParticleData();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	#endregion
    
    /// <summary>
    /// 建立索引
    /// </summary>
	private void prepareParticleData()
    {
        if (ParticlePrefabs != null && ParticlePrefabs.Count != 0)
        {
            for (int i = 0; i < ParticlePrefabs.Count; i++)
            {
                // Keys are prefab names, so names must be unique: a repeated name makes
                // Dictionary.Add throw, and the prefabs after it are not indexed.
                particleDict.Add(ParticlePrefabs[i].name, ParticlePrefabs[i]);
            }
        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="fxName">名稱</param>
    /// <param name="trans">特效位置和大小</param>
    public void PlayFX(string fxName, Transform trans)
    {
        if (!this.checkStillPlaying(fxName))
        {
            // An fxName that was never indexed throws KeyNotFoundException here, and so does any
            // name before Start has filled particleDict.
            ParticleSystem ps = Instantiate(this.particleDict[fxName]) as ParticleSystem;
            if (ps != null)
            {
                ps.transform.parent = this.transform;
                ps.transform.position = trans.position;
                ps.transform.localScale = Vector3.one;
                ps.Play();
                if (ps.GetComponent<AutoDestroy>() == null)
                {
                    ps.gameObject.AddComponent<AutoDestroy>();
                }
                System.Action over = () =>
                    {
                        this.removeSelf(fxName);
                    };
                // The callback runs removeSelf with the captured fxName, which clears the
                // playingDict entry so the same effect can be started again.
                ps.GetComponent<AutoDestroy>().Play(ps.duration, over);
                this.playingDict.Add(fxName, ps);
            }
        }
    }

    /// <summary>
    /// 播放一次特效
    /// </summary>
    /// <param name="fxName">名稱</param>
    /// <param name="trans">特效位置和大小</param>
    public void PlayFXOneShot(string fxName, Transform trans)
    {
        // Unlike PlayFX, the clone is not recorded in playingDict and gets no AutoDestroy, so
        // copies can overlap and IsFXPlaying does not see them.
        ParticleSystem ps = Instantiate(this.particleDict[fxName]) as ParticleSystem;
        if (ps != null)
        {
            ps.transform.parent = this.transform;
            ps.transform.position = trans.position;
            ps.transform.localScale = Vector3.one;
            ps.Play();
        }
    }

    /// <summary>
    /// 檢查播放是否結束
    /// </summary>
	public bool IsFXPlaying(string fxName)
    {
        return this.checkStillPlaying(fxName);
    }

    /// <summary>
    /// 檢查播放是否結束
    /// </summary>
    private bool checkStillPlaying(string fxName)
    {
        if (this.playingDict.ContainsKey(fxName))
        {
            // Unity's overloaded null check also treats a destroyed ParticleSystem as null, so a
            // destroyed entry counts as not playing.
            if (this.playingDict[fxName] != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 刪除播完的特效紀錄
    /// </summary>
	private void removeSelf(string fxName)
    {
        if (this.playingDict.ContainsKey(fxName))
        {
            this.playingDict.Remove(fxName);
        }
    }
}
