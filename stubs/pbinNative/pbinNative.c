/*
 * Stand-in for pbinNative, the native mesh library that plays the babies' and effects' animated meshes (.pbin files),
 * called by 001_Belsavel/src/Core/S8Mesh.cs through DllImport (initMesh, updateMeshInterpolated). The mesh files are not
 * here, so every file answers a blank mesh (a few vertices at the origin, one triangle) with FRAME_COUNT frames: enough
 * for every frame range the game's animation constants set (the longest ends at frame 640), so each animation plays for
 * its own range at its mesh's fps and S8Mesh tells its delegate when it is done, as on a device.
 *
 * The layout S8Mesh reads: the returned floats hold x, y, z, u, v, alpha for each of resultLength vertices; the triangle
 * results hold resultLength vertex indices. Both stay owned by the library (S8Mesh copies them). The mesh manager id is a
 * string the .NET marshaller frees (free on Linux), so it is allocated with malloc.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define VERTEX_COUNT 3
#define FRAME_COUNT 641

static float mesh[6 * VERTEX_COUNT];
static int triangles[VERTEX_COUNT];
static int meshCount;

static float *blankMesh(int **triangleResults, int *resultLength)
{
    for (int i = 0; i < VERTEX_COUNT; i++) {
        mesh[6 * i + 5] = 1.0f;
        triangles[i] = i;
    }
    *triangleResults = triangles;
    *resultLength = VERTEX_COUNT;
    return mesh;
}

float *initMesh(int **triangleResults, int *resultLength, int *frameLength, char **meshManagerId,
                const char *pbinPath, int frameNumber, int onDevice)
{
    char id[32];
    snprintf(id, sizeof id, "mesh%d", ++meshCount);
    *meshManagerId = strdup(id);
    *frameLength = FRAME_COUNT;
    return blankMesh(triangleResults, resultLength);
}

float *updateMeshInterpolated(int **triangleResults, int *resultLength, const char *meshManagerId,
                              float frameNumber, int loopingAnimation)
{
    return blankMesh(triangleResults, resultLength);
}
