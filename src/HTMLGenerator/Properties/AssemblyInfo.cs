using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("HTMLGenerator")]
[assembly: AssemblyDescription("データファイルとテンプレートから HTML ページを生成します。")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("BELLERO")]
[assembly: AssemblyProduct("HTMLGenerator")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

// AppInfo.SetDefault reads this Guid as the program's unique text.
[assembly: Guid("3b0f6f0e-8d2a-4c61-9b57-2e4f1a7c9d13")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

[assembly: InternalsVisibleTo("HTMLGenerator.Tests")]
