using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Serilog;


namespace NEM_Review_Client.Utility {

	/// <summary>
	///		A type-safe collection of <c>Recipient</c> objects.
	/// </summary>
	/// <seealso cref="RecipientCollection"/>
	public class RecipientCollection : CollectionBase
	{
		/// <summary>
		///		Default parameterless constructor.	
		/// </summary>
		public RecipientCollection(): base()
		{

		}

		/// <summary>
		///		Convenient overloaded method allows adding an <c>Recipient</c> 
		///		object to the collection using just the email address.
		/// </summary>
		/// <param name="address">
		///		The email address of the new recipient to be added.	
		///	</param>		
		public void Add(string address)
		{
			this.Add(new Recipient(address));
		}

		/// <summary>
		///		Convenient overloaded method allows adding an <c>Recipient</c> 
		///		object to the collection by passing the email address and
		///		friendly name.
		/// </summary>
		/// <param name="address">
		///		The email address of the new recipient to be added.	
		///	</param>		
		///	<param name="displayName">
		///		The friendly name of the new recipient to be added.
		/// </param>
		public void Add(string address, string displayName)
		{
			this.Add(new Recipient(address, displayName));
		}

		/// <summary>
		///		Convenient overloaded method allows adding an <c>Recipient</c> 
		///		object to the collection by passing the email address and
		///		the recipient type(to,cc or bcc)
		/// </summary>
		/// <param name="address">
		///		The email address of the new recipient to be added.	
		///	</param>		
		///	<param name="recipientType">
		///		The recipient type of the new recipient to be added.
		/// </param>
		public void Add(string address, MapiMailMessage.RecipientType recipientType)
		{
			this.Add(new Recipient(address, recipientType));
		}


		/// <summary>
		///		Convenient overloaded method allows adding an <c>Recipient</c> 
		///		object to the collection by passing the email address, friendly name, 
		///		and recipient type(to,cc or bcc)
		/// </summary>
		/// <param name="address">
		///		The email address of the new recipient to be added.	
		///	</param>		
		///	<param name="displayName">
		///		The friendly name of the new recipient to send
		///	</param>		
		/// <param name="recipientType">
		///		The recipient type of the new recipient to be added.
		///	</param>
		public void Add(string address, string displayName, MapiMailMessage.RecipientType recipientType)
		{
			this.Add(new Recipient(address, displayName, recipientType));
		}


		/// <summary>
		///		Adds a <c>Recipient</c> to the collection.
		/// </summary>
		/// <param name="value">
		///		The item to add to the collection.
		/// </param>
		public void Add(Recipient value)
		{
			base.List.Add(value);
		}

		/// <summary>
		///		Indexer property.  Retrieves an <c>Recipient</c> item for a specified index. Read-only.	
		/// </summary>
		/// <param name="index">
		///		The zero-based index of the <c>Recipient</c> to retrieve.
		/// </param>
		public Recipient this[int index]
		{
			get { return (Recipient)List[index];}
		}

		/// <summary>
		///		Returns an unmanaged copy of the collection for use with MAPI.
		/// </summary>
		internal InteropRecipientCollection GetInteropRepresentation()
		{
			// The caller owns the returned struct and must dispose it, as _ShowMail does with a
			// using block, to free the unmanaged memory.
			return new InteropRecipientCollection(this);
		}

			
		/// <summary>
		///	 structure to maintain an unmanaged collection of recipients.			
		///		Do not retain references to this outside the lifetime of the parent collection.
		/// </summary>
		internal struct InteropRecipientCollection : IDisposable
		{
			/// <summary>
			/// unmanaged handle to the memory
			/// </summary>
			private IntPtr _handle;
			/// <summary>
			/// number of recipients.
			/// </summary>
			private int _count;

			/// <summary>
			///		Takes an interop representation of a RecipientCollection as the parameter
			///		Serializes the EmailCollection into unmanaged memory.
			/// </summary>
			/// <param name="outer">
			///		A RecipientCollection of email recipients.
			/// </param>
			public InteropRecipientCollection(RecipientCollection outer)
			{
				// Packs one MapiRecipDesc per recipient back to back in a single block, the array
				// that MapiMessage.Recipients points at. In a 32-bit process each entry is 24
				// bytes, so three recipients take 72 bytes and the second starts at offset 24. An
				// empty collection allocates nothing and leaves the handle zero.
				this._count = outer.Count;
				if (this._count == 0)
				{
					this._handle = IntPtr.Zero;
					return;
				}
				int size = Marshal.SizeOf(typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc));
				this._handle = Marshal.AllocHGlobal(_count * size);
				IntPtr current = this._handle;

				//  allocate a MapiRecepDesc structure
				foreach (Recipient recipient in outer)
				{
					// StructureToPtr copies Name and Address into newly allocated unmanaged
					// strings. It is passed false because the block is fresh and holds nothing to
					// free. Dispose has to release those strings.
					MapiMailMessage.MAPIHelperInterop.MapiRecipDesc rd = recipient.GetInteropRepresentation ();

					// copy to unmanaged memory
					Marshal.StructureToPtr(rd, current, false);
					current += size;
				}
			}

			/// <summary>
			///		Returns the pointer to the head of the collection
			///		in the unmanaged memory.
			/// </summary>
			/// <value>
			///		IntPtr.  Pointer to the head of the EmailCollection
			///		in unmanaged memory.
			/// </value>
			public IntPtr Handle { get { return this._handle; } }

			/// <summary>
			///		Destroys the Recipients collection in the unmanaged heap.
			/// </summary>
			public void Dispose()
			{
				// Each entry is destroyed first to free the strings StructureToPtr allocated;
				// freeing only the block would leak them. Zeroing the handle makes a second
				// Dispose on this copy do nothing, but other copies of the struct still hold the
				// old pointer.
				if (this._handle != IntPtr.Zero)
				{
					Type t = typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc);
				
					int increment = Marshal.SizeOf(t);
					IntPtr current = this._handle;

					for (int i = 0; i < this._count; i++)
					{
						Marshal.DestroyStructure((IntPtr) current, t);
						current += increment;
					}
				
					Marshal.FreeHGlobal (_handle);
					_handle = IntPtr.Zero;
					this._count = 0;
				}

			}


		}   // end internal struct InteropRecipientCollection

	}   // end public class RecipientCollection :CollectionBase

	/// <summary>
	///		Individual recipient for a mail message	
	/// </summary>       
	public class Recipient
	{
		/// <summary>
		///		Friendly or display name.
		/// </summary>
		public string DisplayName;

		/// <summary>
		///		Email address string;
		///		If the DisplayName is unassigned, the Address is also used
		///		to resolve the DisplayName.
		/// </summary>
		public string Address;

		/// <summary>
		///		Type -- To, CC, or BCC
		/// </summary>
		public MapiMailMessage.RecipientType RecipientType = MapiMailMessage.RecipientType.To;

		/// <summary>
		///		Creates a recipient from an email address.
		/// </summary>
		public Recipient (string address)
		{
			this.Address = address;
		}


		/// <summary>
		///		This constructor allows this object to be populated with the 
		///		<c>FriendlyName</c> and <c>Email Address</c>
		/// </summary>
		/// <param name="address">The email address of this recipient.</param>		
		/// <param name="displayName">The email display name of this recipient</param>		
		public Recipient (string address,string displayName)
		{
			this.Address = address;
			this.DisplayName = displayName;
		}

		/// <summary>
		///		This constructor allows this object to be populated with the 
		///		<c>Email Address</c> and <c>RecipientType</c>
		/// </summary>
		/// <param name="address">The email address of this recipient.</param>		
		/// <param name="recipientType">The recipient type (To, CC or BCC)</param>		
		public Recipient (string address, MapiMailMessage.RecipientType recipientType)
		{
			this.Address = address;
			this.RecipientType = recipientType;
		}

		/// <summary>
		///		This constructor allows this object to be populated with the 
		///		<c>FriendlyName</c>,  <c>Email Address</c>, and <c>RecipientType</c>
		/// </summary>
		/// <param name="address">The email address of this recipient.</param>		
		/// <param name="displayName">The email display name of this recipient</param>		
		/// <param name="recipientType">The recipient type (To, CC or BCC)</param>	
		public Recipient (string address, string displayName, MapiMailMessage.RecipientType recipientType)
		{
			this.Address = address;
			this.DisplayName = displayName;
			this.RecipientType = recipientType;
		}
 
		/// <summary>
		///		Returns a structure that wraps this object
		///		for interoperability with MAPI.
		/// </summary>
		/// <returns>MapiRecipDesc structure; not an IntPtr</returns>
		internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
		{
			// Without a display name, the address goes into Name and Address stays null, leaving
			// MAPI to resolve the name. With both set, both are passed as given.
			MapiMailMessage.MAPIHelperInterop.MapiRecipDesc datumDescriptor = new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();
			if (this.DisplayName == null)
				datumDescriptor.Name = this.Address;
			else
			{
				datumDescriptor.Name = this.DisplayName;
				datumDescriptor.Address = this.Address;
			}
			datumDescriptor.RecipientClass = (int)this.RecipientType;
			return datumDescriptor;
		}
	}	// end public class Recipient
	

	/// Class to contain an E-Mail Message to send.
	public class MapiMailMessage
	{
		/// <summary>
		/// 	An enumeration of email recipient types.
		///		To, CC, or BCC
		/// </summary>
		public enum RecipientType
		{
			/// <summary>
			/// These numbers go straight into MapiRecipDesc.RecipientClass, so they must stay 1, 2
			/// and 3 in this order.
			/// </summary>
			To=1,
			CC,
			BCC
		}

		#region MAPI Constants

		/// <summary>
		///		Success status from MAPI.
		/// </summary>
		private const int SUCCESS_SUCCESS = 0;

		/// <summary>
		///		User abort status from MAPI.
		/// </summary>
		private const int MAPI_USER_ABORT = 1;

		/// <summary>
		///		General MAPI Failure Result;
		/// </summary>
		private const int MAPI_E_FAILURE = 2;

		/// <summary>
		///		Login failure result from MAPI.
		/// </summary>
		private const int MAPI_E_LOGIN_FAILURE = 3;

		/// <summary>
		///		Disk full result from MAPI.
		/// </summary>
		private const int MAPI_E_DISK_FULL = 4;


		/// <summary>
		///		Insufficient memory result from MAPI.
		/// </summary>
		private const int MAPI_E_INSUFFICIENT_MEMORY = 5;


		/// <summary>
		///		Block too small error from MAPI.
		/// </summary>
		private const int MAPI_E_BLK_TOO_SMALL = 6;


		/// <summary>
		///		Too many sessions on the message server error from MAPI.
		/// </summary>
		private const int MAPI_E_TOO_MANY_SESSIONS = 8;

		/// <summary>
		///		Too many files passed as attachments result from MAPI.
		/// </summary>
		private const int MAPI_E_TOO_MANY_FILES = 9;


		/// <summary>
		///		Too many recipients result from MAPI.
		/// </summary>
		private const int MAPI_E_TOO_MANY_RECIPIENTS = 10;


		/// <summary>
		///		Attachment not found result from MAPI.
		/// </summary>
		private const int MAPI_E_ATTACHMENT_NOT_FOUND = 11;


		/// <summary>
		///		Attachment open failure result from MAPI.
		/// </summary>
		private const int MAPI_E_ATTACHMENT_OPEN_FAILURE = 12;


		/// <summary>
		///		Attachment could not be written to the temporary directory
		///		result from MAPI.
		/// </summary>
		private const int MAPI_E_ATTACHMENT_WRITE_FAILURE = 13;


		/// <summary>
		///		Unknown recipient result from MAPI,
		/// </summary>
		private const int MAPI_E_UNKNOWN_RECIPIENT = 14;

		/// <summary>
		///		A Recipient has a bad type result from MAPI.
		/// </summary>
		private const int MAPI_E_BAD_RECIPTYPE = 15;

		/// <summary>
		///		No Message result from MAPI.
		/// </summary>
		private const int MAPI_E_NO_MESSAGES = 16;

		/// <summary>
		///		An invalid message result from MAPI.
		/// </summary>
		private const int MAPI_E_INVALID_MESSAGE = 17;

		/// <summary>
		///		Text too large result from MAPI.
		/// </summary>
		private const int MAPI_E_TEXT_TOO_LARGE = 18;

		/// <summary>
		///		Invalid session result from MAPI.
		/// </summary>
		private const int MAPI_E_INVALID_SESSION = 19;

		/// <summary>
		///		Type not supported result from MAPI.
		/// </summary>
		private const int MAPI_E_TYPE_NOT_SUPPORTED = 20;

		/// <summary>
		///		Ambiguous recipient result from MAPI.
		/// </summary>
		private const int MAPI_E_AMBIGUOUS_RECIPIENT = 21;

		/// <summary>
		///		Message in use result from MAPI.
		/// </summary>
		private const int MAPI_E_MESSAGE_IN_USE = 22;


		/// <summary>
		///		Network failure result from MAPI.
		/// </summary>
		private const int MAPI_E_NETWORK_FAILURE = 23;


		/// <summary>
		///		An invalid edit field name result from MAPI.
		/// </summary>
		private const int MAPI_E_INVALID_EDITFIELDS = 24;

		/// <summary>
		///		An invalid recipient group (ASSERT.)
		/// </summary>
		private const int MAPI_E_INVALID_RECIPS = 25;

		/// <summary>
		///		A function or functionality is not supported by MAPI.
		/// </summary>
		private const int MAPI_E_NOT_SUPPORTED = 26;


		/// <summary>
		///		The MAPI subsystem could not be found.
		/// </summary>
		private const int MAPI_E_NO_LIBRARY = 999;


		/// <summary>
		///		An invalid MAPI parameter.
		/// </summary>
		private const int MAPI_E_INVALID_PARAMETER = 998;
		#endregion
		#region Status String Constants

		/// <summary>
		///		Success string representation.
		/// </summary>
		public const string STRING_SUCCESS = "Success.";

		/// <summary>
		///		MAPI User abort string representation.
		/// </summary>
		public const string STRING_MAPI_USER_ABORT = "User Aborted.";

		/// <summary>
		///		General MAPI failure string representation.
		/// </summary>
		public const string STRING_MAPI_E_FAILURE = "MAPI Failure.";


		/// <summary>
		///		Login failure string representation.
		/// </summary>
		public const string STRING_MAPI_E_LOGIN_FAILURE = "Login Failure.";


		/// <summary>
		///		Disk full string representation.
		/// </summary>
		public const string STRING_MAPI_E_DISK_FULL = "MAPI Disk full.";


		/// <summary>
		///		Insufficient Memory String representation.
		/// </summary>
		public const string STRING_MAPI_E_INSUFFICIENT_MEMORY = "MAPI Insufficient memory.";


		/// <summary>
		///		Block too small error String representation.
		/// </summary>
		public const string STRING_MAPI_E_BLK_TOO_SMALL = "MAPI Block too small.";


		/// <summary>
		///		Too many sessions error String represenation.
		/// </summary>
		public const string STRING_MAPI_E_TOO_MANY_SESSIONS = "MAPI Too many sessions.";


		/// <summary>
		///		Too many files String representation.
		/// </summary>
		public const string STRING_MAPI_E_TOO_MANY_FILES = "MAPI too many files.";


		/// <summary>
		///		Too many recipients String representation.
		/// </summary>
		public const string STRING_MAPI_E_TOO_MANY_RECIPIENTS = "MAPI too many recipients.";


		/// <summary>
		///		Attachment not found String represenation.
		/// </summary>
		public const string STRING_MAPI_E_ATTACHMENT_NOT_FOUND = "MAPI Attachment not found.";


		/// <summary>
		///		Attachment open failure String representation.
		/// </summary>
		public const string STRING_MAPI_E_ATTACHMENT_OPEN_FAILURE = "MAPI Attachment open failure.";


		/// <summary>
		///		Attachment write failure String representation.
		/// </summary>
		public const string STRING_MAPI_E_ATTACHMENT_WRITE_FAILURE = "MAPI Attachment Write Failure.";


		/// <summary>
		///		Unknown Recipient String representation.
		/// </summary>
		public const string STRING_MAPI_E_UNKNOWN_RECIPIENT = "MAPI Unknown recipient.";

		/// <summary>
		///		Bad recipient type String representation.
		/// </summary>
		public const string STRING_MAPI_E_BAD_RECIPTYPE = "MAPI Bad recipient type.";
		
		/// <summary>
		///		No Messages String represenation.
		/// </summary>
		public const string STRING_MAPI_E_NO_MESSAGES = "MAPI No messages.";


		/// <summary>
		///		Invalid Message string representation.
		/// </summary>
		public const string STRING_MAPI_E_INVALID_MESSAGE = "MAPI Invalid message.";


		/// <summary>
		///		Text too large string representation.
		/// </summary>
		public const string STRING_MAPI_E_TEXT_TOO_LARGE = "MAPI Text too large.";


		/// <summary>
		///		Invalid session string representation.
		/// </summary>
		public const string STRING_MAPI_E_INVALID_SESSION = "MAPI Invalid session.";


		/// <summary>
		///		Type not supported string representation.
		/// </summary>
		public const string STRING_MAPI_E_TYPE_NOT_SUPPORTED = "MAPI Type not supported.";


		/// <summary>
		///		Ambiguous recipient string representation.
		/// </summary>
		public const string STRING_MAPI_E_AMBIGUOUS_RECIPIENT = "MAPI Ambiguous recipient.";


		/// <summary>
		///		Message in user string representation.
		/// </summary>
		public const string STRING_MAPI_E_MESSAGE_IN_USE = "MAPI Message in use.";


		/// <summary>
		///		Network failure string represenation.
		/// </summary>
		public const string STRING_MAPI_E_NETWORK_FAILURE = "MAPI Network failure.";


		/// <summary>
		///		Invalid edit fields string representation.
		/// </summary>
		public const string STRING_MAPI_E_INVALID_EDITFIELDS = "MAPI Invalid edit fields.";


		/// <summary>
		///		Invalid recipient string representation.
		/// </summary>
		public const string STRING_MAPI_E_INVALID_RECIPS = "MAPI Invalid Recipients.";

		/// <summary>
		///		Not Supported function or attribute string representation.
		/// </summary>
		public const string STRING_MAPI_E_NOT_SUPPORTED = "MAPI Not supported.";


		/// <summary>
		///		MAPI Library not found string representation.
		/// </summary>
		public const string STRING_MAPI_E_NO_LIBRARY = "MAPI No Library.";


		/// <summary>
		///		Invalid MAPI Parameter String representation.
		/// </summary>
		public const string STRING_MAPI_E_INVALID_PARAMETER = "MAPI Invalid parameter.";
		#endregion

        private readonly ILogger _logger = Log.ForContext<MapiMailMessage>();

		private string _subject;
		private string _body;
		private RecipientCollection _recipientCollection;
		/// <summary>
		/// Holds attachment paths; _AllocAttachments reads each entry as a string.
		/// </summary>
		private readonly ArrayList _files;
		/// <summary>
		/// Empty until a send finishes. It stays empty if the first send throws, or if MAPI returns
		/// a code _SetStatus has no case for.
		/// </summary>
		private string _LastSendStatus = string.Empty;
		/// <summary>
		/// Marshalled field by field into the array that MapiMessage.Files points at, so the order
		/// and types of the fields must not change.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private class MapiFileDescriptor
		{
			public int reserved;
			public int flags;
			public int position;
			public string path;
			public string name;
			public IntPtr type = IntPtr.Zero;
		};

		/// <summary>
		/// P/Invoke declarations and layouts for MAPI32.DLL. Field order in these classes is the
		/// unmanaged layout and must not be rearranged.
		/// </summary>
		internal class MAPIHelperInterop 	
		{
			public const int MAPI_LOGON_UI = 1;

			private MAPIHelperInterop()
			{
			}

			[DllImport("MAPI32.DLL",EntryPoint="MAPILogon",
				 CharSet=CharSet.Ansi)]
			public static extern int MAPILogon(IntPtr hwnd, string prf, string pw, int flg, int rsv, ref IntPtr sess);

			/// <summary>
			/// MapiMessage is a class, so it is passed as a pointer to a marshalled copy, with its
			/// strings converted to ANSI for the call.
			/// </summary>
			[DllImport("MAPI32.DLL",
				  EntryPoint="MAPISendMail")]
				  public static extern 
				  int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, 
				  int flg,int rsv);
			/// <summary>
			///		Interop compatible representation of a MAPI Recipient descriptor.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			public class MapiRecipDesc
			{
				public int Reserved;
				public int RecipientClass;
				public string Name;
				public string Address;
				public int eIDSize;
				/// <summary>
				/// EntryID stays zero; recipients are identified by Name and Address only.
				/// </summary>
				public IntPtr EntryID = IntPtr.Zero;
			};
			/// <summary>
			///		Interop compatible representation of a MAPI message.  Passed
			///		to the interop method.
			///	</summary>
			[StructLayout(LayoutKind.Sequential)]
			public class MapiMessage
			{
				public int Reserved;
				public string Subject;
				public string NoteText;
				public string MessageType;
				public string DateReceived;
				public string ConversationID;
				public int Flags;
				public IntPtr Originator = IntPtr.Zero;
				public int RecipientCount;
				public IntPtr Recipients = IntPtr.Zero;
				public int FileCount;
				public IntPtr Files = IntPtr.Zero;
			};


		} // end class MAPIHelperInterop
	
		public MapiMailMessage()
		{
			this._files = new ArrayList();
			this._recipientCollection = new RecipientCollection();
		}
		public MapiMailMessage (string subject) : this ()
		{
			this._subject = subject;
		}
		public MapiMailMessage (string subject,string body) : this ()
		{
			this._subject = subject;
			this._body = body;
		}

		/// Subject or summary of the message.
		public string Subject
		{
			get { return this._subject; }
			set { this._subject = value; }
		}

		/// Body of the message.
		public string Body
		{
			get { return this._body; }
			set { this._body = value; }
		}

		/// Collection of recipients.
		public RecipientCollection Recipients
		{
			get	{ return this._recipientCollection; }
		}

		/// Paths of the files to be attached to the message.
		public ArrayList Files
		{
			get { return this._files; }
		}

		/// <summary>
		///		Stores the status of the last send of this email.  Set after calling
		///		Synchronous_ShowDialog.  Expected values are STRING_SUCCESS or another
		///		informative message indicating the status of the email send.
		/// </summary>
		public string LastSendStatus
		{
			get { return this._LastSendStatus;}
		}
		/// <summary>
		///		Invokes the mail dialog synchronously.
		/// </summary>
		/// <returns>
		///		The status string of the send.
		/// </returns>
		public string Synchronous_ShowDialog()
		{
			// Runs on the caller's thread and returns only when MAPISendMail returns.
			this._ShowMail(null);
			return this._LastSendStatus;
		}



		/// Send the message.
		private void _ShowMail(object ignore)
		{
			// Any exception is logged and swallowed, so the caller sees only LastSendStatus, which
			// then keeps its earlier value.
			try
			{
                _logger.Information("Creating new MAPIHelperInterop.MapiMessage");
				MAPIHelperInterop.MapiMessage msg = new MAPIHelperInterop.MapiMessage();
                _logger.Information("Created new MAPIHelperInterop.MapiMessage");

				// cr owns the unmanaged recipient array, so MAPISendMail must be called inside
				// this block while cr.Handle is still valid.
				using (RecipientCollection.InteropRecipientCollection cr = this._recipientCollection.GetInteropRepresentation ())
				{
					msg.Subject = this._subject;

					// Retain a reference to a MAPIHelperInterop RecipientCollection as opposed to RecipientCollection
					msg.NoteText = _body;
					msg.Recipients = cr.Handle;
					// RecipientCount must match the number of entries cr allocated; both come from
					// the same collection.
					msg.RecipientCount = this._recipientCollection.Count;

					// With more than 100 files, _AllocAttachments returns zero and sets FileCount
					// to 0, so the message goes out with no attachments.
					if (this._files.Count > 0)
						msg.Files = _AllocAttachments(out msg.FileCount);

                    _logger.Information("Calling MAPISendMail");
					// No session is passed, so no MAPILogon call is needed first. The finally
					// frees the attachment memory even if MAPISendMail throws; the recipient array
					// is freed by the using block.
					try
					{
						// Interop representation of the Email is complete.
						// Pass to the dll.
						int result = MAPIHelperInterop.MAPISendMail(IntPtr.Zero, (IntPtr)0, msg, 0x00000008, 0);
						_SetStatus(result);
					}
					finally
					{
						if (this._files.Count > 0)
							_DeallocFiles(msg);
					}
				}
			}
			catch (Exception exception)
			{
                _logger.Error(exception, "ShowMail Exception");
			}
		}

		/// <summary>
		/// Destroys each descriptor to free its marshalled path and name strings, then frees the
		/// block. Nothing is done when Files is zero, as after the over-100 case.
		/// </summary>
		private void _DeallocFiles(MAPIHelperInterop.MapiMessage message)
		{
			if (message.Files != IntPtr.Zero)
			{
				Type  t = typeof(MapiFileDescriptor);
				int size = Marshal.SizeOf(t);
				IntPtr current = message.Files;

				for (int i = 0; i < message.FileCount; i++)
				{
					Marshal.DestroyStructure ((IntPtr) current, t);
					current += size;
				}
				Marshal.FreeHGlobal(message.Files);
			}
		}

		/// <summary>
		/// Builds one contiguous array of MapiFileDescriptor, one per path. Returns zero with
		/// fileCount 0 when there are no files or more than 100; otherwise fileCount is set only
		/// after every entry is written.
		/// </summary>
		private IntPtr _AllocAttachments(out int fileCount)
		{
			fileCount = 0;
			if (this._files == null)
				return IntPtr.Zero;
			if ((this._files.Count <= 0) || (this._files.Count > 100))
				return IntPtr.Zero;
			Type fileDescriptorType = typeof(MapiFileDescriptor);
			int size = Marshal.SizeOf(fileDescriptorType);
			IntPtr buffer = Marshal.AllocHGlobal (this._files.Count * size);

			// A single managed descriptor is reused: each StructureToPtr copies its current name
			// and path, so the next assignment does not change entries already written. A position
			// of -1 tells MAPI the attachment has no set place in the body.
			MapiFileDescriptor fileDescriptor = new MapiFileDescriptor ();
			fileDescriptor.position = -1;
			IntPtr current = buffer;
			for (int i = 0; i < this._files.Count; i++)
			{
				string path = this._files[i] as string;
				// The attachment's display name is the bare file name, while path keeps the full
				// path for MAPI to read.
				fileDescriptor.name = System.IO.Path.GetFileName (path);
				fileDescriptor.path = path;
				Marshal.StructureToPtr(fileDescriptor, current, false);
				current += size;
			}
			fileCount = this._files.Count;
			return buffer;
		}

		/// Sets the status variable.
		private void _SetStatus(int result)
		{
			// A code with no case leaves the status empty; the raw code is still logged alongside
			// it.
			string status = string.Empty;

			switch (result)
			{
				case MAPI_E_NOT_SUPPORTED:
                    status = STRING_MAPI_E_NOT_SUPPORTED;
					break;
				case MAPI_E_INVALID_EDITFIELDS:
                    status = STRING_MAPI_E_INVALID_EDITFIELDS;
					break;
				case MAPI_E_INVALID_RECIPS:
                    status = STRING_MAPI_E_INVALID_RECIPS;
					break;
				case MAPI_E_NETWORK_FAILURE:
                    status = STRING_MAPI_E_NETWORK_FAILURE;
					break;
				case MAPI_E_MESSAGE_IN_USE:
                    status = STRING_MAPI_E_MESSAGE_IN_USE;
					break;
				case MAPI_E_AMBIGUOUS_RECIPIENT:
                    status = STRING_MAPI_E_AMBIGUOUS_RECIPIENT;
					break;
				case MAPI_E_TYPE_NOT_SUPPORTED:
                    status = STRING_MAPI_E_TYPE_NOT_SUPPORTED;
					break;
				case MAPI_E_INVALID_SESSION:
                    status = STRING_MAPI_E_INVALID_SESSION;
					break;
				case MAPI_E_TEXT_TOO_LARGE:
                    status = STRING_MAPI_E_TEXT_TOO_LARGE;
					break;
				case MAPI_E_INVALID_MESSAGE:
                    status = STRING_MAPI_E_INVALID_MESSAGE;
					break;
				case MAPI_E_NO_MESSAGES:
                    status = STRING_MAPI_E_NO_MESSAGES;
					break;
				case MAPI_E_BAD_RECIPTYPE:
                    status = STRING_MAPI_E_BAD_RECIPTYPE;
					break;
				case MAPI_E_UNKNOWN_RECIPIENT:
                    status = STRING_MAPI_E_UNKNOWN_RECIPIENT;
					break;
				case MAPI_E_ATTACHMENT_WRITE_FAILURE:
                    status = STRING_MAPI_E_ATTACHMENT_WRITE_FAILURE;
					break;
				case MAPI_E_ATTACHMENT_OPEN_FAILURE:
                    status = STRING_MAPI_E_ATTACHMENT_OPEN_FAILURE;
					break;
				case MAPI_E_ATTACHMENT_NOT_FOUND:
                    status = STRING_MAPI_E_ATTACHMENT_NOT_FOUND;
					break;
				case MAPI_E_TOO_MANY_RECIPIENTS:
                    status = STRING_MAPI_E_TOO_MANY_RECIPIENTS;
					break;
				case MAPI_E_TOO_MANY_FILES:
                    status = STRING_MAPI_E_TOO_MANY_FILES;
					break;
				case MAPI_E_TOO_MANY_SESSIONS:
                    status = STRING_MAPI_E_TOO_MANY_SESSIONS;
					break;
				case MAPI_E_BLK_TOO_SMALL:
                    status = STRING_MAPI_E_BLK_TOO_SMALL;
					break;
				case MAPI_E_INSUFFICIENT_MEMORY:
                    status = STRING_MAPI_E_INSUFFICIENT_MEMORY;
					break;
				case MAPI_E_DISK_FULL:
                    status = STRING_MAPI_E_DISK_FULL;
					break;
				case MAPI_E_LOGIN_FAILURE:
                    status = STRING_MAPI_E_LOGIN_FAILURE;
					break;
				case MAPI_E_FAILURE:
                    status = STRING_MAPI_E_FAILURE;
					break;
				case SUCCESS_SUCCESS:
                    status = STRING_SUCCESS;
					break;
				case MAPI_USER_ABORT:
                    status = STRING_MAPI_USER_ABORT;
					break;
				case MAPI_E_NO_LIBRARY:
                    status = STRING_MAPI_E_NO_LIBRARY;
					break;
				case MAPI_E_INVALID_PARAMETER:
                    status = STRING_MAPI_E_INVALID_PARAMETER;
					break;
			}
            _logger.Information("Setting status of last MAPI Email. Status is: {Status} (code = {Code}).", status, result);
			this._LastSendStatus = status;
		} // end method _SetStatus

	} // end class MapiMailMessage
}
