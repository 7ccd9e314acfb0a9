// Stand-in for the Unity namespaces that goril_sc's usings name and nothing of which is called.
namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
