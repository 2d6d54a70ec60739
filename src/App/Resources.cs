// The app's screens outside WelmeBex.Mobile.Applications name its resources plainly.
global using Resource = WelmeBex.Mobile.Applications.Resource;
