// Stand-in for DevExpress.XtraSplashScreen (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
