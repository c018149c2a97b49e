using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 程序集的一般信息由下列
// 控制。更改这些特性值可修改
// 与程序集相关联的信息。
[assembly: AssemblyTitle("ObbeDex.Camera.Canon210")]
[assembly: AssemblyDescription("示例相机佳能210")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("示例软件工作室")]
[assembly: AssemblyProduct("示例相机佳能210")]
[assembly: AssemblyCopyright("Copyright © 2009-2013 ObbeDex")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// 将 ComVisible 设置为 false 会使此程序集中的类型
// 对 COM 组件不可见。  如果需要从 COM 访问此程序集中的类型，
// 则将该类型上的 ComVisible 特性设置为 true。
[assembly: ComVisible(false)]


// 仅对于可本地化的生成应用程序，
//    以下 GUID 用于此项目公开给 COM。
[assembly: Guid("76d299a5-1a23-48c1-9147-2c1a90b16a64")]

// 程序集的版本信息由下面四个值组成:
//
//      主版本
//      次版本 
//      内部版本号
//      修订号
//
// 可以指定所有这些值，也可以使用“内部版本号”和“修订号”的默认值，
// 方法是按如下所示使用“*”:
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
