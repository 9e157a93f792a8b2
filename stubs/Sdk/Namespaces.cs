// Stand-ins for outside SDKs that files import and of which nothing is used: the namespaces only.
namespace SimpleJSON { }
namespace GameAnalyticsSDK { }
namespace Facebook.Unity { }
namespace GAF.Core { }
namespace GAF.Assets { }
namespace GAF.Enums { }
namespace GAF.Events.Queue { }
namespace SolredexInteractive { }
namespace ExtensionMethods { }
