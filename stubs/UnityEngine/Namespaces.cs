// Stand-in for Unity's UnityEngine.SceneManagement and UnityEngine.SocialPlatforms: src/ only names
// them in using lines, so they stay empty.
namespace UnityEngine.SceneManagement {
}

namespace UnityEngine.SocialPlatforms {
}
