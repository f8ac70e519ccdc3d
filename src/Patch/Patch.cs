/*
 * Downloads patch bundles one at a time and hands their contents to callbacks that the caller
 * supplies. PatchManager queues PatchBase objects in a SortedList keyed by file version.
 * StartPatch takes the lowest queued version and starts its WWW request. Each call to
 * PatchManager.Check runs that entry's process callback. When the download has finished and the
 * result is 1 or 2, the version is dropped from the queue and an unpack or save coroutine runs on
 * the given MonoBehaviour. Each coroutine that finishes successfully calls StartPatch again, which
 * moves on to the next queued version.
 */
using UnityEngine;
using System.IO;
using System.Collections;

namespace Patch
{
    public class PatchBase
    {
        /// <summary>
        /// The int callback reports progress: 2 leads to Save, 1 leads to UnpackSave, and any other
        /// value stops the patch once the download is done.
        /// </summary>
        public delegate int csCallBackInt(PatchBase pb);
        public delegate bool csCallBackBool(PatchBase pb);
        public delegate bool csCallBackBoolNeedTextAssets(PatchBase pb, TextAsset ta);

        private int m_fileversion;
        private string m_url;
        private csCallBackInt m_csProcessCallBack;
        private csCallBackBool m_csSaveCallBack;
        private csCallBackBoolNeedTextAssets m_csUnpackCallBack;

        private WWW m_web;
        private PatchManager m_patchManager;
        /// <summary>
        /// Progress counters read by callers while UnpackSave or Save runs. Both coroutines set all
        /// three to -1 when they fail outright.
        /// </summary>
        public int m_iFileTotalCount = 0;
        public int m_iFileCurrent = 0;
        private int m_iErrorFileCurrent = 0;

        public PatchBase(PatchManager patchManager, int fileversion, string url, csCallBackInt csProcessCallback, csCallBackBool csSaveCallback, csCallBackBoolNeedTextAssets csUnpackSaveCallback)
        {
            m_patchManager = patchManager;
            m_fileversion = fileversion;
            m_url = url;
            m_csProcessCallBack = csProcessCallback;
            m_csSaveCallBack = csSaveCallback;
            m_csUnpackCallBack = csUnpackSaveCallback;
        }

        /// <summary>
        /// 19-02-18: 패치중에 받은 파일에 대한 정보를 가져옴
        /// </summary>
        public WWW patchObject { get { return m_web; } }
        /// <summary>
        /// 19-02-18: 베이스에 패치파일 url 정보 반환.
        /// </summary>
        public string url { get { return m_url; } }
        /// <summary>
        /// 19-02-18: 지금 받고 있는 리소스의 버전을 반환
        /// </summary>
        public int fileversion { get { return m_fileversion; } }
        /// <summary>
        /// 19-02-18: 패치매니저에 대한 정보를 가져옴
        /// </summary>
        public PatchManager patchManager { get { return m_patchManager; } }
        /// <summary>
        /// 19-03-07: 파일의 총갯수 TextAssets
        /// </summary>
        public int FileTotalCount { get { return m_iFileTotalCount; } }

        public bool Start()
        {
            // A PatchBase downloads only once. A second Start returns false while the first
            // request still exists.
            if (m_web != null)
                return false;

            m_web = new WWW(m_url);
            return true;
        }

        public int Check()
        {
            if (m_web == null)
                return -1;

            // If any callback is missing, the version is removed from the queue without being
            // processed.
            if (m_csProcessCallBack == null)
            {
                m_patchManager.Completed(m_fileversion);
                return -1;
            }
            if (m_csSaveCallBack == null)
            {
                m_patchManager.Completed(m_fileversion);
                return -1;
            }
            if (m_csUnpackCallBack == null)
            {
                m_patchManager.Completed(m_fileversion);
                return -1;
            }

            // The callback runs on every Check, but its result changes the queue only after the
            // download has finished.
            int preCheckValue = (int)m_csProcessCallBack(this);
            if (patchObject.isDone)
            {
                // Completed removes the version from the queue. StopPatch only clears the current
                // patch, so the version stays queued and a later StartPatch picks it up again.
                if (preCheckValue == 2 || preCheckValue == 1)
                    m_patchManager.Completed(m_fileversion);
                else
                    m_patchManager.StopPatch(m_fileversion);
            }
            return preCheckValue;
        }

        public IEnumerator UnpackSave()
        {
            bool bRet = true;

            //1. 압축풀기 
            Object[] allObjects = patchObject.assetBundle.LoadAll(typeof(TextAsset));

            if (allObjects != null)
            {
                // The counters move from 0 up to the number of assets as each one is handed to the
                // unpack callback, with one frame yielded per asset.
                m_iFileTotalCount = allObjects.Length;
                m_iFileCurrent = 0;
                m_iErrorFileCurrent = 0;

                foreach (Object eachObject in allObjects)
                {
                    m_iFileCurrent++;

                    TextAsset ta = (TextAsset)eachObject;

                    bool bUnpack = m_csUnpackCallBack(this, ta);

                    if (bUnpack == false)
                    {
                        // Check already removed this version through Completed. Re-adding it puts
                        // the same download back in the queue before the current patch is cleared.
                        m_patchManager.addPatch(m_fileversion, m_url, m_csProcessCallBack, m_csSaveCallBack, m_csUnpackCallBack);
                        m_patchManager.StopPatch(m_fileversion);
                        bRet = false;
                        m_iErrorFileCurrent++;
                        break;
                    }
                    Debug.Log("m_iFileCurrent" + m_iFileCurrent);
                    yield return null;
                }

                // The bundle is unloaded and the WWW disposed whether or not unpacking succeeded.
                // Only full success starts the next queued version.
                patchObject.assetBundle.Unload(true);
                patchObject.Dispose();

                if (bRet)
                {
                    m_patchManager.StartPatch();
                }
            }
            else
            {
                m_iFileTotalCount = -1;
                m_iFileCurrent = -1;
                m_iErrorFileCurrent = -1;

                patchObject.assetBundle.Unload(true);
                patchObject.Dispose();
            }
        }
        public IEnumerator Save()
        {
            if (!m_csSaveCallBack(this))
            {
                m_iFileTotalCount = -1;
                m_iFileCurrent = -1;
                m_iErrorFileCurrent = -1;

                m_patchManager.StopPatch(m_fileversion);
                patchObject.assetBundle.Unload(true);
            }
            else
            {
                // A successful save counts as one file out of one, and the next queued version
                // starts right after.
                m_iFileTotalCount = 1;
                m_iFileCurrent = 1;
                m_iErrorFileCurrent = 0;

                patchObject.assetBundle.Unload(true);
                m_patchManager.StartPatch();
            }

            yield return null;
        }
    }
    public class PatchManager
    {
        /// <summary>
        /// getLocalPath appends this folder name to any path given to it.
        /// </summary>
        private const string STRING_LOCAL_FOLDER_NAME = "_asia/";

        /// <summary>
        /// Keyed by file version, so index 0 is always the lowest version still queued.
        /// </summary>
        private SortedList m_patches;
        private bool m_errorflag;
        private int m_totalprocesscount;
        /// <summary>
        /// The entry being downloaded now. It is null when idle, which IsPatch reports.
        /// </summary>
        private PatchBase m_patchbase;

        public string sWorkDirectory;
        public string sLuaLocalPath = string.Empty;
        public string sTableLocalPath = string.Empty;
        public string sPngLocalPath = string.Empty;
        public string sTextLocalPath = string.Empty;

        public PatchManager()
        {
            sWorkDirectory = Application.persistentDataPath;
            m_patches = new SortedList();
        }

        public string getLocalPath(string strPath)
        {
            return strPath + STRING_LOCAL_FOLDER_NAME;
        }

        public PatchBase patchBase
        {
            get { return m_patchbase; }
        }

        public bool addPatch(int fileversion, string url, PatchBase.csCallBackInt csProcessCallback, PatchBase.csCallBackBool csSaveCallback, PatchBase.csCallBackBoolNeedTextAssets csUnpackSaveCallback)
        {
            try
            {
                // SortedList.Add throws on a duplicate version. That is caught here and returned
                // as false, leaving the existing entry in place.
                m_patches.Add(fileversion, new PatchBase(this, fileversion, url, csProcessCallback, csSaveCallback, csUnpackSaveCallback));
                return true;
            }
            catch (System.Exception ss)
            {
                Debug.Log(ss.ToString());
                return false;
            }
        }

        public bool StartPatch()
        {
            try
            {
                if (m_patches.Count == 0)
                {
                    m_patchbase = null;
                    return false;
                }

                // Patches run in version order: the lowest queued version is started first.
                m_patchbase = (PatchBase)m_patches.GetByIndex(0);
                return m_patchbase.Start();
            }
            catch (System.Exception ss)
            {
                Debug.Log(ss.ToString());
                return false;
            }
        }
        /// <summary>
        /// The version argument is ignored. Only the current patch is cleared, and the queue is
        /// left as it is.
        /// </summary>
        public void StopPatch(int fileversion)
        {
            m_patchbase = null;
        }

        public bool IsPatch()
        {
            return !(null == m_patchbase);
        }

        public void Completed(int fileversion)
        {
            m_patches.Remove(fileversion);
            m_patchbase = null;
        }
        private IEnumerator TriggerSave(MonoBehaviour pgo, PatchBase patchBase)
        {
            yield return pgo.StartCoroutine(patchBase.Save());
        }
        private IEnumerator TriggerUnpackSave(MonoBehaviour pgo, PatchBase patchBase)
        {
            yield return pgo.StartCoroutine(patchBase.UnpackSave());
        }

        public int Check(MonoBehaviour pgo)
        {
            if (m_patchbase == null)
                return -1;

            // A local copy is kept because Check may call Completed, which sets m_patchbase to
            // null before the coroutines below need the object.
            PatchBase patchBase = m_patchbase;
            int resultValue = m_patchbase.Check();
            if (resultValue == 2)
            {
                pgo.StartCoroutine(TriggerSave(pgo, patchBase));
            }
            else if (resultValue == 1)
            {
                pgo.StartCoroutine(TriggerUnpackSave(pgo, patchBase));
            }
            return resultValue;
        }

        public static bool CreateDirectory(string dir)
        {
            try
            {
                // Directory.CreateDirectory also creates any missing parent folders and succeeds
                // if the folder already exists.
                Directory.CreateDirectory(dir);
                return true;
            }
            catch (System.Exception ss)
            {
                Debug.Log(ss.ToString() + " :: " + dir);
                return false;
            }
        }
        public static bool IsDirectory(string dir)
        {
            return Directory.Exists(dir);
        }

        public static void RemoveDirectory(string dir)
        {
            try
            {
                // This call is not recursive, so a folder that isn't empty throws. The exception
                // is only logged.
                Directory.Delete(dir);
            }
            catch (System.Exception ss)
            {
                Debug.Log(ss.ToString() + " :: " + dir);
            }
        }
        public static bool SaveFile(string filename, byte[] contents, bool overwrite)
        {
            try
            {
                if (overwrite == false && File.Exists(filename))
                {
                    return false;
                }

                // File.Create truncates an existing file, so with overwrite true the old content
                // is replaced. Any I/O error returns false.
                FileStream fs = File.Create(filename);
                fs.Write(contents, 0, contents.Length);
                fs.Close();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
        public static void RemoveFile(string filename)
        {
            try
            {
                Debug.Log("DELETE : " + filename);
                File.Delete(filename);
            }
            catch (System.Exception ss)
            {
                Debug.Log(ss.ToString() + " :: " + filename);
            }
        }
        public static bool RenameFile(string oldfilename, string newfilename)
        {
            try
            {
                // File.Move throws if the target already exists, and that case returns false here.
                File.Move(oldfilename, newfilename);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
    }
}
