// Namespaces that the scripts only name in 'using' (age-check SDK, messaging library); a namespace needs one type to be seen from another assembly.
namespace CrystalSDK { internal class NamespaceMark {} }
namespace com.ootii.Messages { internal class NamespaceMark {} }
