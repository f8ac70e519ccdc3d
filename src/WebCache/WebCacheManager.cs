/*
 * Downloads files over WWW into local storage and reports each one through a Lua callback or a C#
 * delegate. WebCacheManager keeps one WebCacheBase per full file path in a SortedList, and a
 * repeated request for the same path only adds its user object to the pending entry. The owner
 * must call Check repeatedly. On each call, every entry polls its download, writes bytes that pass
 * CheckValidation to disk, invokes its callback and removes itself through Completed once
 * finished. A non-empty file already on disk is reported without downloading.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using LuaInterface;

namespace WebCache
{
	public class WebCacheBase
	{
		private WebCacheManager		m_webcacheManager;
		private string				m_error;
		private bool				m_isDone;
		

		//중복 의뢰가 들어온 경우는 처리하지 않고, user_object를 추가함.
		//의뢰 받는 쪽에서 loop에서 다 뿌려줌. 
		private string					m_url;
		private string					m_dataPath;
		private string					m_fileName;
		private string					m_fullFileName;
		private LuaCallback				m_luaProcessCallback;
		private _delegateProcess		m_delegateProcess;
		private System.Collections.Generic.List<object>	m_listUserObjects;


		/// <summary>
		/// Stays null when Start found a non-empty cached file or failed to create the directory;
		/// isCache and progress test this.
		/// </summary>
		private WWW					m_web;


		/// <summary>
		/// The user object list starts with userObject, so it holds at least one entry even when
		/// that entry is null.
		/// </summary>
		public WebCacheBase(WebCacheManager webcacheManager, string dataPath, string fileName, string fullFileName, string url, 
							LuaInterface.LuaCallback luaProcessCallback, object userObject)
		{
			m_webcacheManager = webcacheManager;
			m_url = url;
			m_dataPath = dataPath;
			m_fileName = fileName;
			m_fullFileName = fullFileName;
			m_luaProcessCallback = luaProcessCallback;
			m_delegateProcess = null;

			m_listUserObjects = new System.Collections.Generic.List<object>();
			m_listUserObjects.Add( userObject );

			m_error = null;
			m_isDone = false;
		}

		
		public WebCacheBase(WebCacheManager webcacheManager, string dataPath, string fileName, string fullFileName, string url, 
							_delegateProcess delegateProcess, object userObject)
		{
			m_webcacheManager = webcacheManager;
			m_url = url;
			m_dataPath = dataPath;
			m_fileName = fileName;
			m_fullFileName = fullFileName;
			m_luaProcessCallback = null;
			m_delegateProcess = delegateProcess;

			m_listUserObjects = new System.Collections.Generic.List<object>();
			m_listUserObjects.Add( userObject );

			m_error = null;
			m_isDone = false;
		}


		public string url
		{
			get				{			return m_url;			}
		}

		public string filename
		{
			get				{			return m_fileName;		}
		}

		public string datapath
		{
			get				{			return m_dataPath;		}
		}

		public string fullFileName
		{
			get				{			return m_fullFileName;	}
		}

		public bool isDone
		{
			get				{			return m_isDone;		}
		}

		public string error
		{
			get				{			return m_error;			}
		}

		public bool isCache
		{
			get				{			return m_web == null;	}
		}

		/// <summary>
		/// Reports WWW progress while downloading, 1 once finished without a download, and 0 before
		/// Start.
		/// </summary>
		public float progress
		{
			get 
			{
				if( m_web != null ) return m_web.progress;
				if( m_isDone ) return 1;
				return 0;
			}
		}

		// WebCacheManager 의 Check() 에서 호출됨
		public bool Check()
		{
			// An entry with neither callback is dropped without notifying anyone, and false is
			// returned.
			if( m_luaProcessCallback == null && m_delegateProcess == null )
			{
				m_webcacheManager.Completed( m_fullFileName );	
				return false;
			}


			// While the download is still running nothing is written, but the callback below runs
			// on every poll, so callbacks must test isDone.
			if( m_web != null && m_web.isDone )
			{
				m_isDone = m_web.isDone;

				if( m_web.error == null )
				{
					// Only bytes that pass the signature test reach disk; otherwise error is set
					// and no file is created.
					if ( m_webcacheManager.CheckValidation(m_web.bytes) ){
						try
						{
							FileStream fs = File.Create( m_fullFileName );
							fs.Write( m_web.bytes, 0, m_web.bytes.Length );
							fs.Close();
						}
						catch (Exception e)
						{
							m_error = e.ToString();
							// Removing a file left by the failed write keeps Start from treating
							// it as a cache hit on the next request.
							if( File.Exists(m_fullFileName) )
							{
								// 빈 파일이 생겼으면 지움
								File.Delete( m_fullFileName );
							}
						}
					}else{
						m_error="invalid file format";
					}
				}
				else
				{
					m_error = m_web.error;
				}
			}

			// 여러 의뢰를 처리하는 것을 잊지 말자~
            if (m_luaProcessCallback != null)
            {
                m_luaProcessCallback.CallFunctionFromStack<bool, WebCacheBase>(this);
            }
            else if (m_delegateProcess != null)
            {
                m_delegateProcess(this);
            }

			// A running download keeps the entry for the next poll. A finished download, or an
			// entry that never downloaded, is removed after this callback, so the callback sees it
			// done once.
			if( m_web != null )
			{
				if( m_isDone )
				{
					m_webcacheManager.Completed( m_fullFileName );
					m_web.Dispose();
				}
			}
			else
			{
				m_webcacheManager.Completed( m_fullFileName );
			}
			return true;
		}

		public bool Start()
		{
			// Returns false if already started or finished. A failure to create the directory ends
			// the entry as done with error set.
			if( m_web != null || m_isDone )
			{
				return false;
			}

			if( !Directory.Exists( m_dataPath ) )
			{
				try
				{
					Directory.CreateDirectory( m_dataPath );
				}
				catch( Exception e )
				{
					m_error = e.ToString();
					m_isDone = true;
					return true;
				}
			}
			else if ( File.Exists( m_fullFileName ) )
			{
				FileInfo fi = new FileInfo(m_fullFileName);
				// A zero-length file is downloaded again rather than treated as cached.
				if( 0 < fi.Length )
				{
					m_isDone = true;
					return true;
				}
			}

			m_web = new WWW( m_url );

			return true;
		}

		public void AddUserObject( object userObject )
		{
			m_listUserObjects.Add( userObject );
		}

		/// <summary>
		/// Returns a copy, so later AddUserObject calls do not change an array already handed out.
		/// </summary>
		public object[] GetUserObjects()
		{
			if( m_listUserObjects.Count == 0 ) return null;
			
			object[] listObject = new object[m_listUserObjects.Count];
			for( int idx = 0; idx < m_listUserObjects.Count; idx ++ )
			{
				listObject[idx] = m_listUserObjects[idx];
			}

			return listObject;
		}
	}

	public class WebCacheManager
	{
		System.Collections.SortedList m_caches;

		public WebCacheManager()
		{
			m_caches = new System.Collections.SortedList();
		}

		/// <summary>
		/// Inserts "/" when datapath contains a slash anywhere, so "data/img" and "a.png" give
		/// "data/img/a.png"; an empty datapath uses filename alone. A duplicate path ignores the
		/// new url and callback. Exceptions are logged and false is returned.
		/// </summary>
		public bool AddWebCache( string datapath, string filename, string url, 
								 LuaInterface.LuaCallback luaProcessCallback, object userObject)
		{
			try
			{
				string fullFileName;
				if( datapath.Length == 0 )
				{
					fullFileName = filename;
				}
				else if ( 0 <= datapath.LastIndexOf('/', datapath.Length - 1) )
				{
					fullFileName = datapath + "/" + filename;
				}
				else
				{
					fullFileName = datapath + filename;
				}

				if( !m_caches.ContainsKey(fullFileName) )
				{
					WebCacheBase webcache = new WebCacheBase( this, datapath, filename, fullFileName, url, luaProcessCallback, userObject ) ;
					m_caches.Add( webcache.fullFileName, webcache );
					webcache.Start();
				}
				else
				{
					((WebCacheBase)m_caches[fullFileName]).AddUserObject( userObject );
				}

				return true;

			}
			catch( Exception e)
			{
				Debug.Log( e.ToString() );
				return false;
			}
		}
		
		/// <summary>
		/// Same as the Lua overload, but the delegate is stored as the callback.
		/// </summary>
		public bool AddWebCache( string datapath, string filename, string url, 
								 _delegateProcess process, object userObject)
		{
			try
			{
				string fullFileName;
				if( datapath.Length == 0 )
				{
					fullFileName = filename;
				}
				else if ( 0 <= datapath.LastIndexOf('/', datapath.Length - 1) )
				{
					fullFileName = datapath + "/" + filename;
				}
				else
				{
					fullFileName = datapath + filename;
				}

				if( !m_caches.ContainsKey(fullFileName) )
				{
					WebCacheBase webcache = new WebCacheBase( this, datapath, filename, fullFileName, url, process, userObject ) ;
					m_caches.Add( webcache.fullFileName, webcache );
					webcache.Start();
				}
				else
				{
					((WebCacheBase)m_caches[fullFileName]).AddUserObject( userObject );
				}

				return true;

			}
			catch( Exception e)
			{
				Debug.Log( e.ToString() );
				return false;
			}
		}

		/// <summary>
		/// Copies the entries first because an entry's Check calls Completed, which removes it from
		/// m_caches during the loop. Returns false only when nothing is pending.
		/// </summary>
		public bool Check(MonoBehaviour pgo)
		{
			if( m_caches.Count == 0 ) return false;

			WebCacheBase[] listWebCache = new WebCacheBase[m_caches.Count];
			for( int idx = 0; idx < m_caches.Count; idx ++ )
			{
				listWebCache[idx] = (WebCacheBase)m_caches.GetByIndex( idx );
			}


			for( int idx = 0; idx < listWebCache.Length; idx ++ )
			{
				listWebCache[idx].Check(); 
			}

			return true;
		}

		public void Completed( string fullFileName )
		{
			m_caches.Remove( fullFileName );
		}

        /// <summary>
        /// Accepts only data that starts with one of two fixed image signatures. Arrays too short
        /// for the comparison throw inside the try and are rejected; being virtual lets a subclass
        /// accept other formats.
        /// </summary>
        public virtual bool CheckValidation(byte[] contents)
        {
			if( contents == null )return false;
			try{
				if( contents[0] == 0x89 && contents[1] == 0x50 && contents[2]==0x4E && contents[3]==0x47 )return true; // PNG
				if( contents[0] == 0xFF && contents[1] == 0xD8 )return true; // JPEG
			}catch( Exception ){}
			Debug.Log("Invalid File Format !!!");
			return false;
        }
	}
}
