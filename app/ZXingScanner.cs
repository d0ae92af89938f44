/*
 * Reads QR codes from webcam frames or from a supplied texture and shows the decoded text in a
 * label. It also draws a QR image from a link and coupon into a popup. OnEnable builds the reader
 * and takes the webcam texture from this object's RawImage, and Update then calls DecodeQR every
 * few frames. The qrScran flag picks which source DecodeQR reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using UnityEngine.UI;

public class ZXingScanner : MonoBehaviour
{
	BarcodeReader barcodeReader = null;

	public string decodedResult;

	public WebCamTexture webCamTexture;

	public Text resultT;

	public bool webCamRun;

	public JSONObject qrObject;

	public Texture2D idCode;

	public RawImage qrCode;

	public string userQR;

	public Texture2D qrScanTexture;

	public bool qrScran;

	public connectNode node;

	public GameObject popUpQR;

	/// <summary>
	/// Runs on every enable, rebuilding a reader limited to QR codes. The texture may still be null
	/// here, so Update retries the lookup.
	/// </summary>
	void OnEnable()
	{
		List<BarcodeFormat> supportedBarcodeFormats = new List<BarcodeFormat>();
		supportedBarcodeFormats.Add(BarcodeFormat.QR_CODE);

		barcodeReader = new BarcodeReader
		{
			AutoRotate=false,
			Options = new DecodingOptions
			{ PossibleFormats = supportedBarcodeFormats, TryHarder = true  }
		};

		webCamTexture = GetComponent<RawImage> ().texture as WebCamTexture;
	}

	public void idTexture()
	{
		// Without a coupon, userQR keeps whatever value it already had.
		if (node.quiz !=null && node.quiz.GetField ("coupon") != null) 
		{
			userQR = node.AppLink + "?promoCode=" + node.quiz.GetField ("coupon").str;
		}
		// Frees the previous texture so that repeated calls do not pile up textures.
		Destroy (idCode);
		idCode = new Texture2D (512, 512);
		BitMatrix bitMatrix;

		Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
		hints.Add (EncodeHintType.CHARACTER_SET, "UTF-8");
		bitMatrix = new MultiFormatWriter ().encode (userQR, BarcodeFormat.QR_CODE, 512, 512, hints);



		int width = bitMatrix.Width;

		// Width bounds both loops, which relies on the square 512 by 512 size requested above.
		for (int v = 0; v < bitMatrix.Width; v++) {
			for (int w = 0; w < width; w++) {
				if (bitMatrix [v, w]) {
					idCode.SetPixel (w, v, Color.black);
				} else {
					idCode.SetPixel (w, v, Color.white);
				}
			}
		}

		// Apply pushes the SetPixel changes to the GPU so the RawImage shows them.
		idCode.Apply ();


		popUpQR.transform.Find ("qr").GetComponent<RawImage> ().texture = idCode;
		popUpQR.SetActive (true);
	}

	/// <summary>
	/// At 60 fps, a playing camera is decoded three times a second. If qrScran is also set, that
	/// path reads qrScanTexture instead. The 30-frame branch covers a missing or stopped camera.
	/// </summary>
	void Update()
	{
		if (webCamTexture != null && webCamTexture.isPlaying) {
			if (Time.frameCount % 20 == 0) {
				DecodeQR ();
			}
		}

		if (webCamTexture == null) {
			webCamTexture = GetComponent<RawImage>().texture as WebCamTexture;
		}

		if (qrScran) 
		{
			if (Time.frameCount % 30 == 0) {
				if (webCamTexture == null || !webCamTexture.isPlaying) {
					DecodeQR ();
				}
			}
		}
	}

	void DecodeQR()
	{
		Result result;

		if (!qrScran) {
			if (webCamTexture == null) {
				return;
			}
			result = barcodeReader.Decode (webCamTexture.GetPixels32 (), webCamTexture.width, webCamTexture.height);
		} else {
			if (qrScanTexture == null) {
				return;
			}
			result = barcodeReader.Decode (qrScanTexture.GetPixels32 (), qrScanTexture.width, qrScanTexture.height);
		}

			// A failed decode leaves the last shown text in place.
			if (result != null) {
			resultT.text = result.Text;
		}

		Debug.Log ("Sunning");
	}

	/// <summary>
	/// Walks object and array children recursively. Each visited node then rebuilds the label from
	/// qrObject.
	/// </summary>
	void   accessData(JSONObject obj){
		switch (obj.type) {
		case JSONObject.Type.OBJECT:
			for(int i = 0; i < obj.list.Count; i++){
				JSONObject j = obj.list [i];
				accessData (j);
			}
			break;
		case JSONObject.Type.ARRAY:
			foreach(JSONObject j in obj.list){
				accessData (j);
			}
			break;
		case JSONObject.Type.STRING:
			break;
		case JSONObject.Type.NUMBER:
			break;
		case JSONObject.Type.BOOL:
			break;
		case JSONObject.Type.NULL:
			break;

		}


		if (qrObject.Count > 0) {

			string resultText = string.Empty;

				for (int i = 0; i < qrObject.Count; i++) {
					// Entries without id, q or p are skipped. For example, id 1, q 2, p 3 and c 4
					// with no n give "1:2:3:4,".
					if (qrObject [i].GetField ("id")  && qrObject [i].GetField ("q") && qrObject [i].GetField ("p") ) {
					resultText += qrObject[i].GetField ("id").ToString() + ":" + qrObject[i].GetField ("q").ToString() + ":" + qrObject[i].GetField ("p").ToString ()+":";						
						resultText += qrObject[i].GetField ("c").ToString ();
						if(qrObject[i].GetField ("n"))
						{
							resultText =  resultText + ":" + qrObject[i].GetField ("n").ToString () + ",";
						}
						else
						{
							resultText += ",";
						}
					
					}
				}
				resultT.text = resultText;
		}
	}


}
