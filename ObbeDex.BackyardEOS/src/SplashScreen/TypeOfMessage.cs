/*
 * Defines four message kinds, Progress through LicenseTo, with default values 0 to 3.
 */
using System;
using System.Windows.Forms;

namespace ObbeDex.BackyardEOS.SplashScreen
{
    public enum TypeOfMessage { Progress, Edition, Serial, LicenseTo }
}
