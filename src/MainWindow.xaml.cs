using KaTool;
using Panuon.UI.Silver;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Media.Imaging;

namespace PelsaRio
{
	public partial class MainWindow : WindowX
	{
		public MainWindow ()
		{
			InitializeComponent ();
		}

		private void Button_Click (object sender, RoutedEventArgs e)
		{
			ButtonHelper.SetIsWaiting (button_generate, true);
			// Generation runs off the UI thread so the window stays responsive. The waiting state
			// is cleared in Generate.
			new System.Threading.Thread (() =>
			{
				Generate ();
			}).Start ();
		}

		private void Generate ()
		{
			byte [] responseContent;
			
				if ( SendRequest (BuildGenerateImageRequest (), out responseContent) )
				{
					string path = System.Environment.CurrentDirectory + string.Format ("/IMG/{0}.png" , GetNextImageNumber(System.Environment.CurrentDirectory + "/IMG/" ));
					File.WriteAllBytes (path , responseContent);
					this.Dispatcher.Invoke (new System.Action (() =>
					{
						_1stImage.Source = new BitmapImage (new Uri (path));
					}));
				}
				else
				{
					string responseText = System.Text.Encoding.UTF8.GetString(responseContent);
					// result is a byte array which represents an error message
					this.Dispatcher.Invoke (new System.Action (() =>
					{
						Notice.Show (responseText , "GENERATE ERROR");
					}));
				}
			// After each run, a positive Repeat value is counted down in the box and another run
			// starts. Repeat 2 therefore gives three images in total. Zero or non-numeric text
			// ends the chain and leaves the button idle.
			this.Dispatcher.Invoke (new System.Action (() =>
			{
				ButtonHelper.SetIsWaiting (button_generate , false);
				int loops;
				if(int.TryParse(input_loop.Text, out loops) && loops > 0)
				{
					input_loop.Text = (loops - 1).ToString();
					ButtonHelper.SetIsWaiting (button_generate , true);
					new System.Threading.Thread (() =>
					{
						Generate ();
					}).Start ();
				}
			}));
			
		}

		private HttpRequestMessage BuildGenerateImageRequest ()
		{
			// Create a new HTTP POST request message
			HttpRequestMessage request = new HttpRequestMessage (HttpMethod.Post , "https://api.novelai.net/ai/generate-image");
			string token = this.Dispatcher.Invoke (new System.Func<string> (() => input_apiToken.Password));
			request.Headers.Authorization = new AuthenticationHeaderValue ("Bearer" , token);
			string body = "";
			// The body is built through the dispatcher because this method is called from the
			// worker thread and the controls belong to the UI thread.
			this.Dispatcher.Invoke (new System.Action (() =>
			{
				// Numbers use the invariant culture so the JSON always gets a dot decimal, e.g.
				// guidance 5.5 and never "5,5". Line breaks are stripped from both prompts, and their
				// quotes and backslashes are escaped as JSON needs. The seed field is left out
				// entirely when the box is empty.
				body = "{\"input\":\"" + HttpUtility.JavaScriptStringEncode (KaWPF.WpfRichtxtboxOutput (prompt).Replace("\n" , "").Replace("\r" , "")) + "\",\"model\":\"nai-diffusion-3\",\"action\":\"generate\",\"parameters\":{\"params_version\":1," +
		"\"width\":" + input_width.Text + ",\"height\":" + input_height.Text + ",\"scale\":" + input_guidance.Value.ToString(CultureInfo.InvariantCulture) + ",\"sampler\":\"" + input_sampler.Text + "\",\"steps\":" + input_steps.Value.ToString(CultureInfo.InvariantCulture) + "," + (string.IsNullOrEmpty(input_seed.Text)? "" : "\"seed\":" + input_seed.Text + ",") + "\"n_samples\":1,\"ucPreset\":0,\"qualityToggle\":true,\"sm\":false,\"sm_dyn\":false,\"dynamic_thresholding\":false,\"controlnet_strength\":1,\"legacy\":false,\"add_original_image\":false,\"uncond_scale\":"
		+ input_unco.Value.ToString(CultureInfo.InvariantCulture) + ",\"cfg_rescale\":" + input_cfg.Value.ToString(CultureInfo.InvariantCulture) + ",\"noise_schedule\":\"" + input_noise.Text + "\",\"legacy_v3_extend\":false,\"negative_prompt\":\"" + HttpUtility.JavaScriptStringEncode (KaWPF.WpfRichtxtboxOutput(nevprompt).Replace("\n", "").Replace("\r", "")) + "\"}}";
			}));
			
			// Create the content for the request
			StringContent content = new StringContent (body , Encoding.UTF8 , "application/json");

			// Assign the content to the request message
			request.Content = content;

			// Return the populated request message
			return request;
		}

		public static bool SendRequest ( HttpRequestMessage requestMessage , out byte [] result )
		{
			using ( var httpClient = new HttpClient (  ) )
			{
				try
				{
					// Send the request and await the response
					var responseTask = httpClient.SendAsync (requestMessage);
					// This blocks on the send. That is acceptable only because Generate runs on a
					// worker thread, never on the UI thread.
					var response = responseTask.GetAwaiter ().GetResult ();

					// Check if the response was successful
					if ( response.IsSuccessStatusCode )
					{
						// If the response is a ZIP, process it to extract the image
						var content = response.Content.ReadAsByteArrayAsync ().GetAwaiter ().GetResult ();

						// Assuming you're expecting a zip file containing an image, extract it
						if ( content.Length > 4 && content [0] == 0x50 && content [1] == 0x4B && content [2] == 0x03 && content [3] == 0x04 )
						{
							result = ExtractImageFromZip (content);
						}
						else
						{
							// Otherwise, just return the non-zip content (could be image)
							result = content;
						}
						return true;
					}
					else
					{
						// If no successful response, set result to error message
						var errorContent = response.Content.ReadAsStringAsync ().GetAwaiter ().GetResult ();
						// A failed call still fills result, with UTF-8 text, and returns false.
						// Generate decodes it back to show the message.
						result = Encoding.UTF8.GetBytes (errorContent);
						return false;
					}
				}
				catch ( Exception ex )
				{
					// Handle any exceptions and set the result to error message
					result = Encoding.UTF8.GetBytes ("Error: " + ex.Message);
					return false;
				}
			}
		}
		// Helper method to extract an image from a zip file
		private static byte [] ExtractImageFromZip ( byte [] zipData )
		{
			using ( var zipStream = new MemoryStream (zipData) )
			using ( var archive = new ZipArchive (zipStream , ZipArchiveMode.Read) )
			{
				// Only the first entry ending in .png is returned. Other entries are ignored.
				foreach ( var entry in archive.Entries )
				{
					// Take the first .png entry
					if ( entry.FullName.EndsWith (".png" , StringComparison.OrdinalIgnoreCase) )
					{
						using ( var imageStream = entry.Open () )
						using ( var memoryStream = new MemoryStream () )
						{
							imageStream.CopyTo (memoryStream);
							return memoryStream.ToArray ();
						}
					}
				}
			}
			return null; // Return null if no image is found
		}

		/// <summary>
		/// File names that are not integers count as 0. For 1.png, 7.png and cover.png the result
		/// is 8, and an empty folder gives 1. The IMG folder is created in WindowX_Loaded, so it
		/// exists before the first run.
		/// </summary>
		public static int GetNextImageNumber ( string folderPath )
		{
			// Check if the directory exists
			if ( !Directory.Exists (folderPath) )
			{
				throw new DirectoryNotFoundException ("The directory " + folderPath + " was not found.");
			}

			// Get all .png files in the directory
			var pngFiles = Directory.GetFiles (folderPath , "*.png")
									.Select (Path.GetFileNameWithoutExtension); // Get filenames without extensions

			// Extract the highest numeric name from the filenames
			int maxNumber = pngFiles
				.Select (name =>
				{
					int number;
					return int.TryParse (name , out number) ? number : 0; // Parse the number or return 0 if parsing fails
				})
				.DefaultIfEmpty (0)
				.Max (); // Get the maximum number

			// Return the next number in sequence
			return maxNumber + 1;

		}

		private void WindowX_Loaded (object sender , RoutedEventArgs e )
		{
			// initialization

			Directory.CreateDirectory (System.Environment.CurrentDirectory + "/IMG/");

			KaWPF.WpfRichtxtboxInput (prompt , Properties.Settings.Default.prompt);
			KaWPF.WpfRichtxtboxInput (nevprompt , Properties.Settings.Default.nevprompt);
			input_steps.Value = Properties.Settings.Default.steps;
			input_guidance.Value = Properties.Settings.Default.guidance;
			// The sampler and noise choices are stored as indices, so reordering their items
			// changes what gets restored.
			input_sampler.SelectedIndex = Properties.Settings.Default.sampler;
			input_unco.Value = Properties.Settings.Default.unco;
			input_cfg.Value = Properties.Settings.Default.cfg;
			input_noise.SelectedIndex = Properties.Settings.Default.noise;
			input_apiToken.Password = Properties.Settings.Default.api;

		}

		private void WindowX_Closing ( object sender , System.ComponentModel.CancelEventArgs e )
		{
			// save

			Properties.Settings.Default.api = input_apiToken.Password;
			Properties.Settings.Default.prompt = KaWPF.WpfRichtxtboxOutput (prompt);
			Properties.Settings.Default.nevprompt = KaWPF.WpfRichtxtboxOutput (nevprompt);
			Properties.Settings.Default.steps = input_steps.Value;
			Properties.Settings.Default.guidance = input_guidance.Value;
			Properties.Settings.Default.sampler = input_sampler.SelectedIndex;
			Properties.Settings.Default.unco = input_unco.Value;
			Properties.Settings.Default.cfg = input_cfg.Value;
			Properties.Settings.Default.noise = input_noise.SelectedIndex;
			Properties.Settings.Default.Save ();

		}

		private void Button_Click_1 ( object sender , RoutedEventArgs e )
		{
			// The values match the XAML slider defaults and the setting defaults.
			input_steps.Value = 28;
			input_guidance.Value = 5;
			input_sampler.SelectedIndex = 0;
			input_unco.Value = 1;
			input_cfg.Value = 0;
			input_noise.SelectedIndex = 0;
		}

		/// <summary>
		/// These indices follow the order of the preset ComboBoxItems in the XAML, so reordering
		/// those items needs a matching change here.
		/// </summary>
		private void ComboBox_SelectionChanged ( object sender , System.Windows.Controls.SelectionChangedEventArgs e )
		{
			switch ( ( sender as System.Windows.Controls.ComboBox ).SelectedIndex )
			{
				case 0:
					input_width.Text = "832"; input_height.Text = "1216";
					break;
				case 1:
					input_width.Text = "1216"; input_height.Text = "832";
					break;
				case 2:
					input_width.Text = "1024"; input_height.Text = "1024";
					break;
				case 3:
					input_width.Text = "1024"; input_height.Text = "1536";
					break;
				case 4:
					input_width.Text = "1536"; input_height.Text = "1024";
					break;
			}
		}

		private void Button_Click_2 ( object sender , RoutedEventArgs e )
		{
			System.Diagnostics.Process.Start ("https://github.com/sample-dev/NovelAI-WindowsUI");
		}

		private void Button_Click_3 ( object sender , RoutedEventArgs e )
		{
			System.Diagnostics.Process.Start ("https://novelai.net/");
		}
	}
}
