using WebCache;
using ProtocolCommon;
using Common;
#if !UNITY_ANDROID && !UNITY_IOS  && !USE_EXTERNAL_JSON

using com.spacepuppy.Collections;

#endif


namespace WebCache
{
    public delegate bool _delegateProcess(WebCacheBase cacheBase);
}
