using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;	// the mutex class is in this namespace
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.IO;
using System.Text;

public partial class Camera : IDisposable
{
	/// <summary>
	/// A single mutex serialises every command and reply pair. A second thread sending between
	/// another thread's send and receive would take its reply.
	/// </summary>
	private Mutex m_lockCamera;

	// ip stuff
	TcpClient m_networkSocket;
	/// <summary>
	/// This stream is opened by NetworkConnect and closed and disposed in NetworkDisconnect.
	/// </summary>
	NetworkStream m_networkStream;

	// constructor makes the mutex
	public Camera()
	{
		// create the lock
		m_lockCamera = new Mutex();
	}

	#region Exposed to the main code

	// Connect - network camera connection 
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool Connect(string ip_address)
	{
		// The camera is always reached on TCP port 5000.
		return NetworkConnect(ip_address, 5000);
	}

	// Disconnect - network camera connection 
	public void Disconnect()
	{
		// NetworkDisconnect takes the camera lock itself, so it waits for any command in progress
		// on another thread to finish.
		NetworkDisconnect();
	}

	//---------------------------------------------------------------------------
	// 
	// a bunch of commands
	// 
	//---------------------------------------------------------------------------

	// set the main sensor resolution
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool SetResolution(int x, int y)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		// Arguments are sent as decimal text separated by single spaces. For example
		// SetResolution(1280, 1024) sends "CAM_SETSENSORSIZE 1280 1024".
		string sCmd = "CAM_SETSENSORSIZE " + Convert.ToString(x) + " " + Convert.ToString(y);
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			// Every command follows the same pattern. It sends one text line, then expects one
			// reply split into fields, where field 0 is an error code and 0 means success. A reply
			// with the wrong number of fields counts as failure.
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// current sensor resolution
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetResolution(ref int x, ref int y)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_GETSENSORSIZE 0";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 3))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// x and y are written whenever three fields arrive, even when the error code is
				// nonzero. Callers should check the return value before trusting them.
				x = Convert.ToInt32(sResponse[1]);
				y = Convert.ToInt32(sResponse[2]);

				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return data from sensor
		return bRes;
	}

	// sensor scales is OBSOLETE this is now just here incase people wrote code for it!
	// In the ImagEM we no longer need scales, we can set any resolution we want from
	// 8x8 to the max resolution of the chip, as long as it follows Sony's restrictions
	// horizonal lines = divisible by 32, stride = divisible by 16
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetSensorScale(ref int x_min, ref int x_max, ref int x_inc, ref int y_min, ref int y_max, ref int y_inc)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_GETSENSORSCALE";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 7))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// As with GetResolution, the six outputs are filled whenever seven fields come
				// back, regardless of the error code.
				x_min = Convert.ToInt32(sResponse[1]);
				x_max = Convert.ToInt32(sResponse[2]);
				x_inc = Convert.ToInt32(sResponse[3]);
				y_min = Convert.ToInt32(sResponse[4]);
				y_max = Convert.ToInt32(sResponse[5]);
				y_inc = Convert.ToInt32(sResponse[6]);

				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return data from sensor
		return bRes;
	}

	// set the sensor exposure in us
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool SetExposureTime(int exp_in_us)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_SETSENSOREXPOSURE " + Convert.ToString(exp_in_us);
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// get sensor exposure time in us
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetExposureTime(ref int exp_in_us)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_GETSENSOREXPOSURE";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 2))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// The exposure is written whenever two fields arrive, even if the error code is
				// nonzero.
				exp_in_us = Convert.ToInt32(sResponse[1]);

				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// set the overall camera framerate
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool SetFramerate(int fps)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_SETSENSORSPEED " + Convert.ToString(fps);
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// currently configured camera framerate
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetFramerate(ref int fps)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_GETSENSORSPEED";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 2))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// The frame rate is written whenever two fields arrive, even if the error code is
				// nonzero.
				fps = Convert.ToInt32(sResponse[1]);

				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}


	//---------------------------------------------------------------------------
	// 
	// image reading
	// 
	//---------------------------------------------------------------------------

	// start live view on the camera
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool LiveStart([MarshalAsAttribute(UnmanagedType.U1)] bool lowResolution)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;
		string s_lowRes;

		// The flag goes over the wire as the text 1 or 0, not as True or False.
		if (lowResolution == true)
			s_lowRes = "1";
		else
			s_lowRes = "0";

		string sCmd = "CAM_LIVESTART " + s_lowRes;
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// stop liveview
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool LiveStop()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_LIVESTOP";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// gets a liveview frame from the current buffer
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public unsafe bool GetFrame(byte* buffer, int buffer_size)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		// GET_IMAGE 1 fetches the current live-view frame, so live view is expected to have been
		// started with LiveStart.
		string sCmd = "GET_IMAGE 1";
		if (NetworkSend(sCmd))
		{
			// The image follows GET_IMAGE directly on the same stream with no text reply first.
			// The result is whatever NetworkReceiveImage reports for filling buffer, up to
			// buffer_size bytes.
			bRes = NetworkReceiveImage(buffer, buffer_size);
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	//---------------------------------------------------------------------------
	// 
	// High Speed Recording
	// 
	//---------------------------------------------------------------------------

	// setup the recording - requires resolution to have already been set
	// trigger - 1 is external, 2 is timecode, 8 is sw, etc. Look up the fg api
	// triggerpos - 0 is at start of recorded data, 1 is at end of recoded data
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool RecordSetup(int numberOfFrames, int trigger, int triggerPos)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		// The three values go out space-separated in this order. For example RecordSetup(1000, 8,
		// 1) sends "CAM_FG_SETUP 1000 8 1".
		string sCmd = "CAM_FG_SETUP " + Convert.ToString(numberOfFrames) + " " + 
			Convert.ToString(trigger) + " " + Convert.ToString(triggerPos);
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// start recording
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool RecordStart()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_RECORDSTART";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// stop recordings
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool RecordStop()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_RECORDSTOP";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// stop recordings
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool RecordAbort()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_ABORTRECORD";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}


	// Send a Software Trigger to camera that has been setup - see FGCONFIGURE
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool SoftwareTrigger()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_SOFTTRIGGER";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// Enable or Disable Soft Trigger to use a follow focus with LR3 and MotorsApplication
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool EnableSoftwareTrigger()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		// Enable and disable share one command and differ only in the trailing 1 or 0.
		string sCmd = "CAM_FG_ENABLEFORCESOFTTRIGGER 1";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// Disable Software trigger - Primarily used with follow focus
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool DisableSoftwareTrigger()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_ENABLEFORCESOFTTRIGGER 0";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}


	// return the status of the frame grabber
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetRecordingStatus(ref int status)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_GETSTATUS";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 2))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// The status is written whenever two fields arrive, even if the error code is
				// nonzero.
				status = Convert.ToInt32(sResponse[1]);

				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// start playback - requires a sequence to be recorded or loaded from disk
	// To Load or Save a sequence use the Phantom_IMAC application.
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool PlayStart()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_PLAYSTART";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// stop playing back a file
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool PlayStop()
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_PLAYSTOP";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				if (errorCode == 0)
					bRes = true;
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// returns a recorded frame - uses cine timing, tslence!
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public unsafe bool GetFrameMemory(byte* buffer, int buffer_size, ref ulong time_marker, int frame_number)
	{
		bool bRes = false;

		// allow a better fail in case of multiple commands
		LockCamera();

		//
		// Request a frame from the system - crop=1, sub=1
		//
		string sCmd = "CAM_FG_GETFRAME_TM " + Convert.ToString(frame_number) + " 0 1 1";
		// The frame request asks for a crop and subsample of 1. Its reply must be exactly two
		// fields, the second being the time marker, before the image is pulled with GET_IMAGE.
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 2))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// The time marker is parsed as an unsigned 64-bit value, so any value from 0 up to
				// ulong.MaxValue fits. It is written before the image transfer, so the caller gets
				// it even if the image transfer that follows fails.
				time_marker = Convert.ToUInt64(sResponse[1]);

				//
				// Request the frame itself
				//
				sCmd = "GET_IMAGE 1";
				// GET_IMAGE is sent only after the frame request has been answered with error code
				// 0. bRes then carries the result of the send and then of the image receive, so
				// true means the buffer was filled.
				bRes = (errorCode == 0) && NetworkSend(sCmd);
				if (bRes)
				{
					bRes = NetworkReceiveImage(buffer, buffer_size);
				}
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}
	

	// this gets one frame from the memory buffer.
	// call for each frame as required
	// frame_number is the frame from the sequence to get
	// 0 is first in file/memory
	// returns false on error, true if frame memory buffer was updated.
	// not the same as the sequence parameter of start record.
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public unsafe bool GetFrameMemory(byte* buffer, int buffer_size, int frame_number)
	{
		bool bRes = false;

		// allow a better fail in case of multiple commands
		LockCamera();

		//
		// Request a frame from the system - crop=1, sub=1
		//
		string sCmd = "CAM_FG_GETFRAME " + Convert.ToString(frame_number) + " 0 1 1";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			// This overload expects a single error-code field. Only an error code of 0 leads on to
			// the image transfer.
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 1))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// On a nonzero error code no GET_IMAGE is sent, so the buffer is left untouched
				// and the method returns false.
				if (errorCode != 0)
				{
					bRes = false;
				}
				else
				{
					// The same image fetch as live view. The camera serves whichever frame the
					// preceding CAM_FG_GETFRAME selected.
					sCmd = "GET_IMAGE 1";
					bRes = NetworkSend(sCmd);
					if (bRes)
					{
						bRes = NetworkReceiveImage(buffer, buffer_size);
					}
				}
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// get the current sequence information - same structure as memory mapping
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool GetSequenceParameter(ref int frames, ref int resoX, ref int resoY, ref int fps,
		ref int exptime, ref int trigpos, ref bool bFG8bits, ref int mode, ref int nbSeq, ref double realfps)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		string sCmd = "CAM_FG_GETPARAM";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 11))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// Unlike the other getters, nothing is written to the ref arguments unless the
				// error code is 0. On failure they keep the caller's values.
				if (errorCode == 0)
				{
					bRes = true;

					frames = Convert.ToInt32(sResponse[1]);
					resoX = Convert.ToInt32(sResponse[2]);
					resoY = Convert.ToInt32(sResponse[3]);
					fps = Convert.ToInt32(sResponse[4]);
					exptime = Convert.ToInt32(sResponse[5]);
					trigpos = Convert.ToInt32(sResponse[6]);
					// The flag travels as an integer. Only the value 1 gives true, and any other
					// number gives false.
					if (Convert.ToInt32(sResponse[7]) == 1) bFG8bits = true; else bFG8bits = false;
					mode = Convert.ToInt32(sResponse[8]);
					nbSeq = Convert.ToInt32(sResponse[9]);
					realfps = Convert.ToDouble(sResponse[10], System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}

		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	// is a sequence available for examination ie, use imageview or view sequence
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	public bool IsSequenceAvailable(ref bool available)
	{
		// allow a better fail in case of multiple commands
		LockCamera();
		bool bRes = false;

		// -1 is passed as the sequence argument of the query.
		string sCmd = "CAM_FG_ISSEQUENCETHERE -1";
		if (NetworkSend(sCmd))
		{
			List<string> sResponse = new List<string>();
			if ((NetworkReceive(sResponse) == true) && (sResponse.Count == 2))	// did we get a valid string???
			{
				int errorCode = Convert.ToInt32(sResponse[0]);
				// The camera reports availability inverted. A second field of 0 means a sequence
				// is available, and anything else means it is not.
				if (Convert.ToInt32(sResponse[1]) == 0)
					available = true;
				else
					available = false;

				if (errorCode == 0)
					bRes = true;
			}
		}
		// only this thread can access the camera
		UnlockCamera();

		// return if it was a valid camera model
		return bRes;
	}

	//
	// End of the camera command set
	//
	#endregion

	// A camera must only be requested by 1 thread.  The client thread for example
	// has the responsibility to lock the camera before using it and unlock after
	// ie LockCamera and UnlockCamera funticons
	private void LockCamera()
	{
		// a null lock mean the camera object no longer exists
		if (m_lockCamera != null)
			m_lockCamera.WaitOne();
	}

	/// <summary>
	/// Each LockCamera must be matched by an UnlockCamera on the same thread, because a Mutex can
	/// only be released by the thread that owns it.
	/// </summary>
	private void UnlockCamera()
	{
		// a null lock mean the camera object no longer exists
		if (m_lockCamera != null)
			m_lockCamera.ReleaseMutex();
	}	

	#region network specific functions

	// open the tcp connection to the camera - false if the address is refused or unusable
	private bool NetworkConnect(string ip_address, int port)
	{
		try
		{
			m_networkSocket = new TcpClient(ip_address, port);
			m_networkStream = m_networkSocket.GetStream();
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	// send one command line to the camera
	private bool NetworkSend(string command)
	{
		try
		{
			byte[] line = Encoding.ASCII.GetBytes(command + "\n");
			m_networkStream.Write(line, 0, line.Length);
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	// read one reply line and add its space separated fields to the response
	private bool NetworkReceive(List<string> response)
	{
		StringBuilder line = new StringBuilder();
		try
		{
			// byte by byte, so nothing that follows the line is taken from the stream
			int c = m_networkStream.ReadByte();
			while (c != '\n')
			{
				// the connection failed or closed before a whole line arrived
				if (c < 0)
					return false;
				line.Append((char)c);
				c = m_networkStream.ReadByte();
			}
		}
		catch (Exception)
		{
			return false;
		}

		response.AddRange(line.ToString().TrimEnd('\r').Split(' '));
		return true;
	}

	// read the image that follows GET_IMAGE - a 4 byte little endian length, then the 8 bit pixels
	private unsafe bool NetworkReceiveImage(byte* buffer, int buffer_size)
	{
		try
		{
			// the reader must leave the stream open, it belongs to the connection
			BinaryReader reader = new BinaryReader(m_networkStream, Encoding.ASCII, true);
			int length = reader.ReadInt32();
			// a length of 0 means the camera has no image to give
			if (length <= 0)
				return false;

			// the whole image is read, only what fits in the buffer is copied
			byte[] image = reader.ReadBytes(length);
			if (image.Length != length)
				return false;
			Marshal.Copy(image, 0, (IntPtr)buffer, Math.Min(length, buffer_size));
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	// tell the camera to disconnect - close any open sockets.
	private void NetworkDisconnect()
	{
		// allow a better fail in case of multiple commands
		LockCamera();

		// tell the camera to stop sending data before we close the socket 
		// This is important so old data is not sent again!
		NetworkSend("CLOSE_CONNECTION");

		// close the objects - there are none when no connection was ever made
		if (m_networkStream != null) m_networkStream.Close();
		// The stream is closed before the socket it belongs to.
		if (m_networkSocket != null) m_networkSocket.Close();

		// destroy the objects
		if (m_networkStream != null) m_networkStream.Dispose();
		if (m_networkSocket != null) m_networkSocket.Dispose();

		// only this thread can access the camera
		UnlockCamera();
	}

	#endregion


	// The dispose.

	private void ReleaseResources()
	{
		// Only the mutex is released here. The socket and stream are handled by Disconnect, which
		// should be called before Dispose.
		if (m_lockCamera != null) m_lockCamera.Dispose();
	}

	/// <summary>
	/// disposing is true when called from Dispose() and false from a finaliser. Managed objects
	/// such as the mutex are touched only in the first case.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Dispose of managed resources only when disposing is true
			this.ReleaseResources();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Nothing is left for a finaliser once the managed resources are released, so finalisation
		// is skipped.
		GC.SuppressFinalize(this);
	}
}
