/*
 * Downloads textures from URLs one after another and caches them by URL, reporting each result
 * through m_finishedDownloadDel. Download starts the DownloadProcess coroutine only when none is
 * running; a call during a download only reports URLs already cached. The callback is cleared when
 * a batch ends, so callers must set it again before each Download.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 이미지 다운로더
/// </summary>
public class XImageDownloader : MonoBehaviour 
{
    public Action<KeyValuePair<string,Texture> > m_finishedDownloadDel = null;
    private bool _m_isDowloading = false;
    private Dictionary<string, Texture> _m_imageDict = new Dictionary<string, Texture>();
    
    /// <summary>
    /// Returns a new array of all cached textures, or null rather than an empty array when nothing
    /// is cached.
    /// </summary>
    public Texture[] images
    {
        get 
        {
            if(_m_imageDict.Count > 0)
            {
                Texture[] ret = new Texture[_m_imageDict.Count];
                _m_imageDict.Values.CopyTo(ret, 0);
                return ret;
            }
            
            return null;
        }
    }
    
    public void ClearAllDownloadedImage()
    {
        _m_imageDict.Clear();
    }
    
    public void Download(string[] urls)
    {
        if(!_m_isDowloading)
        {
            StartCoroutine(DownloadProcess(urls));
        }
        else//이미 다운로드중이면 (캐시에 있으면) 곧바로 반환.
        {
           foreach(string url in urls)
           {
            Texture image = null;
            if(_m_imageDict.TryGetValue(url, out image))
            {
                 if(m_finishedDownloadDel != null)
                     m_finishedDownloadDel(new KeyValuePair<string, Texture>(url, image));
            }
           }
        }
    } 
    
	private IEnumerator DownloadProcess(string[] urls)
	{
        _m_isDowloading = true;

        foreach(string url in urls)
		{
            Texture image = null;
            if(!_m_imageDict.TryGetValue(url, out image))
            {
                  // Only uncached URLs hit the network; the coroutine waits for each request
                  // before starting the next.
                  WWW www = new WWW(url);
                  yield return www;
            
                  // Failed URLs are logged, get no callback and stay uncached, so a later call
                  // tries them again.
                  if(www.error != null)
                  {
                       Debug.Log("XImageDownloader::DownloadProcess:" + www.error);
                  }
                  else
                  {
                      image = www.texture;
                      _m_imageDict.Add(url, image);
                      
                       if(m_finishedDownloadDel != null)
                          m_finishedDownloadDel(new KeyValuePair<string, Texture>(url, image));
                  }
                  
                 www.Dispose();
                 www = null;
            }
            else  if(m_finishedDownloadDel != null)
            {
                m_finishedDownloadDel(new KeyValuePair<string, Texture>(url, image));
            }
        }
        
        m_finishedDownloadDel = null;
        
        _m_isDowloading = false;
	}
}
