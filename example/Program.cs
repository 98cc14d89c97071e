// Stands in for the phone host: starts the app, taps the buttons named on the command line in order
// (each an x:Name from src/MainPage.xaml), then prints what the page shows.
using System;
using SpeedModCalculator;
using Xamarin.Forms;

Page page = new App().MainPage;
foreach (string name in args)
{
    // A name not on the page throws before anything is printed, so every name must be an x:Name of
    // a Button.
    page.FindByName<Button>(name).SendClicked();
}
Console.WriteLine(page.FindByName<Label>("lblDesired").Text + " " + page.FindByName<Button>("btnDesiredInput").Text);
Console.WriteLine(page.FindByName<Label>("lblSong").Text + " " + page.FindByName<Button>("btnSongInput").Text);
Console.WriteLine(page.FindByName<Label>("lblRecommended").Text);
Console.WriteLine(page.FindByName<Label>("lblAlternate").Text);
