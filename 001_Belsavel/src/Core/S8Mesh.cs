using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Belsavel.Core
{
public class S8Mesh : MonoBehaviour
{
	public string pbinPath;
	public Material material;
	public int fps;
	public int numberOfPlays;
	public int startFrame;
	public int endFrame; //not inclusive
	public bool loopedAnimation;
	public IS8MeshDelegate animationDelegate;
	public string sortingLayer;
	public bool useSetAlpha;
	public float alpha;
	public bool shareMaterial;

	[DllImport ("pbinNative", EntryPoint="initMesh")]
	private static extern System.IntPtr initMesh(out System.IntPtr triangleResultsPtr, out int resultMeshLength, out int frameLength, [MarshalAs(UnmanagedType.LPStr)] out string meshManagerId, 
	                                             [MarshalAs(UnmanagedType.LPStr)] string pbinPath, int frameNumber, bool onDevice);

	[DllImport ("pbinNative", EntryPoint="updateMeshInterpolated")]
	private static extern System.IntPtr updateMeshInterpolated(out System.IntPtr triangleResultsPtr, out int resultMeshLength, [MarshalAs(UnmanagedType.LPStr)] string meshManagerId, 
	                                                           float frameNumber, bool loopingAnimation);

	private bool onDevice = true;

	/* data for current mesh */
	[SerializeField]
	private float floatFrame;
	private int curPlay;
	private string _loadedPbinPath;
	private MeshData _meshData;

	// Data of frames that have been used
	private static Dictionary<int, MeshData> _cachedMeshData = new Dictionary<int, MeshData>();

	class MeshData {
		public Vector3[] vertices;
		public Vector2[] UVs;
		public Color[] colors;
		public int[] triangles;
		public float[] nativeResult;

		public MeshData(int vertexCount) {
			vertices = new Vector3[vertexCount];
			UVs = new Vector2[vertexCount];
			colors= new Color[vertexCount];
			triangles = new int[vertexCount];
			nativeResult = new float[6 * vertexCount];
		}
	}

	private Mesh mesh;
	public bool RandomizeStartingFrame { get; set; }
	private int numFrames;
	private string meshManagerId;
	private bool _visible;
	private bool playing;
	public bool SetFrameRange { get; set; } // set to true if you've provided {min, max} on Awake

	public S8Mesh()
	{
		RandomizeStartingFrame = false;
	}

	public void ResetAndPlay() {
		if (string.IsNullOrEmpty(pbinPath) && string.IsNullOrEmpty(_loadedPbinPath)) {
			return;
		}
		
		if(SetFrameRange) {
			if (RandomizeStartingFrame) {
				floatFrame = startFrame + UnityEngine.Random.value * (endFrame - startFrame);
				RandomizeStartingFrame = false;
			}
			else{
				floatFrame = startFrame;
			}
		}
		else if(RandomizeStartingFrame){
			floatFrame = UnityEngine.Random.value * (numFrames - 1);
			RandomizeStartingFrame = false;
		}
		else {
			floatFrame = 0;
		}
		curPlay = 0;
		// if path is different, load a new gass data
		pbinPath = pbinPath.TrimStart(Path.DirectorySeparatorChar);
		if (!string.IsNullOrEmpty(pbinPath) && !pbinPath.Equals(_loadedPbinPath)) {
			initMesh();
		}
		
		if (mesh != null && !string.IsNullOrEmpty(meshManagerId)) { // load frame
			Play();
		}else {
			this.enabled = false;
		}
	}

	void Awake() {
		if( startFrame == 0 && endFrame == 0 ){
			SetFrameRange = false;
		}
		else {
			SetFrameRange = true;
		}

		ResetAndPlay();
	}

	void Update()
	{
		if( playing ){
			float oldFloatFrame = floatFrame;
			UpdateFrame();
			if (oldFloatFrame != floatFrame && _visible) {
				UpdateMesh();
			}
			UpdateDelegate();
		}
	}

	void OnDestroy()
	{
		if (mesh != null) {
			Destroy(mesh);
		}
		mesh = null;
	}

	void OnBecameVisible()
	{
		_visible = true;
	}

	void OnBecameInvisible()
	{
		_visible = false;
	}

	// pause gass, the mesh stays on last frame
	public void Pause()
	{
		playing = false;
	}
	
	// stop gass animation
	public void Stop()
	{
		Pause();
		floatFrame = startFrame;
	}
	
	// play gass animation
	public void Play()
	{
		this.enabled = true;
		playing = true;
	}

	public void SetPlayRange( int start, int end ){
		if (! CorrectFrameRange(ref start, ref end)) {
			Debug.Log("Frame range specified doesn't fit within framerange in pbin file! "
			          + string.Format(" minFrame: {0}, maxFrame: {1}, numFramesInPbin: {2}", startFrame, endFrame, numFrames));
		}

		startFrame = start;
		endFrame = end;
	}

	private void initMesh()
	{
		_loadedPbinPath = null;
		meshManagerId = string.Empty;

		if (gameObject.GetComponent<MeshFilter>() == null) {
			gameObject.AddComponent<MeshFilter>();
		}
		
		if (gameObject.GetComponent<MeshRenderer>() == null) {
			gameObject.AddComponent<MeshRenderer>();
		}

		#if !UNITY_EDITOR && !UNITY_IPHONE
		string fromPath = Path.Combine(Application.streamingAssetsPath, pbinPath);
		CopyFileForAndroid(pbinPath, fromPath);
		string path = Application.persistentDataPath + "/" + pbinPath;
		#else
		string path = Path.Combine(Application.streamingAssetsPath, pbinPath);
		#endif

		int resultLength;
		IntPtr triangleResults = IntPtr.Zero;
		IntPtr nativeResultPtr = initMesh(out triangleResults, out resultLength, out numFrames, out meshManagerId, path, 0, onDevice);
		if( resultLength == 0 || resultLength == -1 || resultLength == 1 )
		{
			playing = false;

			return;
		}

		if (!SetFrameRange) {
			startFrame = 0;
			endFrame = numFrames;
		}

		if (SetFrameRange && !CorrectFrameRange(ref startFrame, ref endFrame)) {
			Debug.Log("Frame range specified doesn't fit within framerange in pbin file! "
			          + string.Format(" minFrame: {0}, maxFrame: {1}, numFramesInPbin: {2}", startFrame, endFrame, numFrames));
		}

		_meshData = _cachedMeshData.GetValueOrDefault(resultLength);
		if (_meshData == null) {
			_meshData = new MeshData(resultLength);
			_cachedMeshData.Add(resultLength, _meshData);
		}
		Marshal.Copy(nativeResultPtr, _meshData.nativeResult, 0, _meshData.nativeResult.Length);

		for(int i=0; i < resultLength; ++i)
		{
			_meshData.vertices[i] = new Vector3(_meshData.nativeResult[6*i+0],_meshData.nativeResult[6*i+1],_meshData.nativeResult[6*i+2]);
			_meshData.UVs[i] = new Vector2(_meshData.nativeResult[6*i+3],_meshData.nativeResult[6*i+4]);
			if (useSetAlpha) {
				_meshData.colors[i] = new Color(1.0f,1.0f,1.0f,alpha);
			}
			else {
				_meshData.colors[i] = new Color(1.0f,1.0f,1.0f,_meshData.nativeResult[6*i+5]);
			}
		}
		
		Marshal.Copy(triangleResults, _meshData.triangles, 0, resultLength);

		// prepare mesh
		if (mesh != null) {
			Destroy(mesh);
		}
		mesh = new Mesh();
		GetComponent<MeshFilter>().mesh = mesh;
		
		mesh.vertices = _meshData.vertices;
		mesh.uv = _meshData.UVs;
		mesh.triangles = _meshData.triangles;
		mesh.colors = _meshData.colors;
		mesh.MarkDynamic();
		
		Renderer renderer = GetComponent<Renderer>();
		
		if( shareMaterial ){
			renderer.sharedMaterial = material;
		}
		else{
			renderer.material = material;
		}

		if (!string.IsNullOrEmpty(sortingLayer)) {
			renderer.sortingLayerName = sortingLayer;
		}

		_loadedPbinPath = pbinPath;
	}

	private void CopyFileForAndroid(string pbinPath, string fromPath) {
		string path = Application.persistentDataPath + "/" + pbinPath;
		if (File.Exists(path)) {
			return;
		}
		string directory = Path.GetDirectoryName(path);
		if (!Directory.Exists(directory)) {
			Directory.CreateDirectory(directory);
		}

		WWW reader = new WWW(fromPath);
		while (!reader.isDone) { }
		if (!string.IsNullOrEmpty(reader.error)) {
			return;
		}
		File.WriteAllBytes(path, reader.bytes);
	}

	private void UpdateFrame()
	{
		floatFrame += fps*Time.deltaTime;

		if( floatFrame >= endFrame ){
			curPlay++;
			if (loopedAnimation) {
				floatFrame = startFrame;
			}
			else if(numberOfPlays <= 0 || curPlay < numberOfPlays) {
				floatFrame = (floatFrame - (float)startFrame) % (endFrame - startFrame) + startFrame;
			}
			else {
				floatFrame = endFrame;
				curPlay--;
			}
		}
	}

	private bool CorrectFrameRange(ref int start, ref int end) {
		bool rangeCorrect = true;
		if (start < 0) {
			start = Math.Max(0, startFrame);
			rangeCorrect = false;
		}
		if (end > numFrames) {
			end = Math.Min(endFrame, numFrames);
			rangeCorrect = false;
		}

		if (start > end && startFrame <= end) {
			start = startFrame;
			rangeCorrect = false;
		}
		else if (start > end && endFrame >= start) {
			end = endFrame;
			rangeCorrect = false;
		}
		return rangeCorrect;
	}

	private void UpdateMesh()
	{
		if ( mesh == null || string.IsNullOrEmpty(meshManagerId) ){
			return;
		}

		int resultLength;
		IntPtr triangleResults = IntPtr.Zero;
		IntPtr nativeResultPtr = updateMeshInterpolated(out triangleResults, out resultLength, meshManagerId, floatFrame, loopedAnimation);
		if( resultLength == 0 || resultLength == -1 || resultLength == 1 )
		{
			return;
		}
		
		// send updated data to mesh
		Marshal.Copy(nativeResultPtr, _meshData.nativeResult, 0, _meshData.nativeResult.Length);

		for(int i = 0; i < resultLength; ++i)
		{
			_meshData.vertices[i].x = _meshData.nativeResult[6*i+0];
			_meshData.vertices[i].y = _meshData.nativeResult[6*i+1];
			_meshData.vertices[i].z = _meshData.nativeResult[6*i+2];
			_meshData.UVs[i].x = _meshData.nativeResult[6*i+3];
			_meshData.UVs[i].y = _meshData.nativeResult[6*i+4];
			if (useSetAlpha) {
				_meshData.colors[i].a = alpha;
			}
			else {
				_meshData.colors[i].a = _meshData.nativeResult[6*i+5];
			}
		}
		
		Marshal.Copy(triangleResults, _meshData.triangles, 0, resultLength);

		mesh.vertices = _meshData.vertices;
		mesh.uv = _meshData.UVs;
		mesh.triangles = _meshData.triangles;
		mesh.colors = _meshData.colors;
	}

	private void UpdateDelegate()
	{
		if (animationDelegate == null) {
			return;
		}

		float sectionalAnimationProgress = 0;

		if (endFrame > startFrame) {
			sectionalAnimationProgress = ((float)floatFrame - (float)startFrame) / ((float)endFrame-(float)startFrame) ;
		}
		else {
			sectionalAnimationProgress = 1;
		}

		if (sectionalAnimationProgress > 1.0f) {
			sectionalAnimationProgress = 1.0f;
		}

		float animationProgress = (float)curPlay + sectionalAnimationProgress;


		if( animationProgress >= numberOfPlays && numberOfPlays != 0 )
		{
			if (!loopedAnimation) {
				Pause();
			}
			animationDelegate.AnimationDidFinish();
		}
	}

	private void S8MeshTest()
	{
		string filename = "blah.txt";
		
		string path = Application.persistentDataPath + "/" + filename;
		
		StreamWriter sr = File.CreateText(path);
		sr.WriteLine ("Hello world");
		sr.Close();
	}

}
}
