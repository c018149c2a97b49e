@echo off
rem Registers (/r32, /r64) or unregisters (/u32, /u64) the Bytescout ImageToVideo COM DLLs that lie
rem beside this file, in the Windows system folder AviEncoderByteScout checks (SYSTEM32, or SYSWOW64
rem on 64-bit Windows). Run with administrator rights by AviEncoderByteScout.Register / UnRegister.
if /i "%1"=="/r32" set TARGET=%windir%\SYSTEM32& goto register
if /i "%1"=="/r64" set TARGET=%windir%\SYSWOW64& goto register
if /i "%1"=="/u32" set TARGET=%windir%\SYSTEM32& goto unregister
if /i "%1"=="/u64" set TARGET=%windir%\SYSWOW64& goto unregister
exit /b 1
:register
copy /y "%~dp0BytescoutImageToVideo.dll" "%TARGET%\"
copy /y "%~dp0BytescoutImageToVideoFilter.dll" "%TARGET%\"
"%TARGET%\regsvr32.exe" /s "%TARGET%\BytescoutImageToVideo.dll"
"%TARGET%\regsvr32.exe" /s "%TARGET%\BytescoutImageToVideoFilter.dll"
exit /b 0
:unregister
"%TARGET%\regsvr32.exe" /s /u "%TARGET%\BytescoutImageToVideoFilter.dll"
"%TARGET%\regsvr32.exe" /s /u "%TARGET%\BytescoutImageToVideo.dll"
del /f "%TARGET%\BytescoutImageToVideoFilter.dll" "%TARGET%\BytescoutImageToVideo.dll"
exit /b 0
