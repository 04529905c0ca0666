using System.Reflection;

// アプリケーションの名前とバージョン ( Application.ProductName / ProductVersion、アップデートの確認で使う )
[assembly: AssemblyTitle("ArrangePad")]
[assembly: AssemblyProduct("ArrangePad")]
[assembly: AssemblyVersion("3.0.4.6")]
[assembly: AssemblyFileVersion("3.0.4.6")]
