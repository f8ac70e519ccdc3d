using WebCache;
using ProtocolCommon;
#if !UNITY_ANDROID && !UNITY_IOS  && !USE_EXTERNAL_JSON


#endif


namespace WebCache
{
    public delegate bool _delegateProcess(WebCacheBase cacheBase);
}
