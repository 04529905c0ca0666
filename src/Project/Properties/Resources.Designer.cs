namespace Project.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Project.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AllFormatInformationIsLost
        {
            get
            {
                return ResourceManager.GetString("AllFormatInformationIsLost", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap BackGroundImageEmbossWithGrainsTextureForTextMusician
        {
            get
            {
                object obj = ResourceManager.GetObject("BackGroundImageEmbossWithGrainsTextureForTextMusician", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BitmapKeyBoardAllKeysUp
        {
            get
            {
                object obj = ResourceManager.GetObject("BitmapKeyBoardAllKeysUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BitmapKeyBoardBlackKeysDown
        {
            get
            {
                object obj = ResourceManager.GetObject("BitmapKeyBoardBlackKeysDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BitmapKeyBoardBlackKeysRgn
        {
            get
            {
                object obj = ResourceManager.GetObject("BitmapKeyBoardBlackKeysRgn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BitmapKeyBoardWhiteKeysDown
        {
            get
            {
                object obj = ResourceManager.GetObject("BitmapKeyBoardWhiteKeysDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BitmapKeyBoardWhiteKeysRgn
        {
            get
            {
                object obj = ResourceManager.GetObject("BitmapKeyBoardWhiteKeysRgn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH16W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH16W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH16W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH16W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH16W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH16W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH24W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH24W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH24W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH24W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BlackKeyMarkOnKeyBoardH24W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("BlackKeyMarkOnKeyBoardH24W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DoYouSave
        {
            get
            {
                return ResourceManager.GetString("DoYouSave", resourceCulture);
            }
        }

        internal static string ErrorMessage
        {
            get
            {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }

        internal static string ExVersion
        {
            get
            {
                return ResourceManager.GetString("ExVersion", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap FourBeatsBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("FourBeatsBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string FreeVersion
        {
            get
            {
                return ResourceManager.GetString("FreeVersion", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap HelpLargeBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("HelpLargeBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string HelpPageUrl
        {
            get
            {
                return ResourceManager.GetString("HelpPageUrl", resourceCulture);
            }
        }

        internal static string HistoryPageUrl
        {
            get
            {
                return ResourceManager.GetString("HistoryPageUrl", resourceCulture);
            }
        }

        internal static string HomePageUrl
        {
            get
            {
                return ResourceManager.GetString("HomePageUrl", resourceCulture);
            }
        }

        internal static string HomePageUrlOfMuseScore
        {
            get
            {
                return ResourceManager.GetString("HomePageUrlOfMuseScore", resourceCulture);
            }
        }

        internal static string InstallPageUlr
        {
            get
            {
                return ResourceManager.GetString("InstallPageUlr", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH16W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH16W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH16W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH16W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH16W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH16W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH24W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH24W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH24W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH24W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardH24W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardH24W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardRange32Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardRange32Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardRange48Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardRange48Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardRange60Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardRange60Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWhiteKeysRgnBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWhiteKeysRgnBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH16W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH16W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH16W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH16W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH16W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH16W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH24W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH24W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH24W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH24W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap KeyBoardWithMarkLocationH24W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("KeyBoardWithMarkLocationH24W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Message
        {
            get
            {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        internal static System.Drawing.Icon MuseScore32Icon
        {
            get
            {
                object obj = ResourceManager.GetObject("MuseScore32Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string MuseScoreSetupFileName
        {
            get
            {
                return ResourceManager.GetString("MuseScoreSetupFileName", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithDoubleFlat
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithDoubleFlat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithDoubleSharp
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithDoubleSharp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithFlat
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithFlat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithNatural
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithNatural", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithoutAccidentalMark
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithoutAccidentalMark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NoteBitmapWithSharp
        {
            get
            {
                object obj = ResourceManager.GetObject("NoteBitmapWithSharp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OneBeatBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("OneBeatBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string PageUrlContactUs
        {
            get
            {
                return ResourceManager.GetString("PageUrlContactUs", resourceCulture);
            }
        }

        internal static System.Drawing.Icon PrintPreviewIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("PrintPreviewIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScoreInputBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("ScoreInputBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Sheet
        {
            get
            {
                return ResourceManager.GetString("Sheet", resourceCulture);
            }
        }

        internal static string ThisProductIsFreeVersion
        {
            get
            {
                return ResourceManager.GetString("ThisProductIsFreeVersion", resourceCulture);
            }
        }

        internal static string ThisProductIsTrialVersion
        {
            get
            {
                return ResourceManager.GetString("ThisProductIsTrialVersion", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ThreeBeatsBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeBeatsBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToolStripNumericUpDownBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("ToolStripNumericUpDownBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToolStripNumericUpDownGif
        {
            get
            {
                object obj = ResourceManager.GetObject("ToolStripNumericUpDownGif", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TwoBeatsBitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("TwoBeatsBitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string UrlCompareFreeWithProduct
        {
            get
            {
                return ResourceManager.GetString("UrlCompareFreeWithProduct", resourceCulture);
            }
        }

        internal static string UrlLicenseKeyForProductVersion
        {
            get
            {
                return ResourceManager.GetString("UrlLicenseKeyForProductVersion", resourceCulture);
            }
        }

        internal static string UrlUserRegistration
        {
            get
            {
                return ResourceManager.GetString("UrlUserRegistration", resourceCulture);
            }
        }

        internal static System.Drawing.Icon WarningIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("WarningIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH16W4Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH16W4Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH16W5Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH16W5Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH16W6Bitmap
        {
            get
            {
                object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH16W6Bitmap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH24W4Bitmap
		{
			get
			{
				object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH24W4Bitmap", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}
		internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH24W5Bitmap
		{
			get
			{
				object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH24W5Bitmap", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}
		internal static System.Drawing.Bitmap WhiteKeyMarkOnKeyBoardH24W6Bitmap
		{
			get
			{
				object obj = ResourceManager.GetObject("WhiteKeyMarkOnKeyBoardH24W6Bitmap", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}
	}
}
