// Stand-in for the Face API client and its face-detection service, which are not served here:
// it sends nothing anywhere and ignores the subscription key. It holds only what MainWindow calls.
// For an image stream that holds data it answers one face, aged 30 and "female" (lower case, as
// the service writes it); for an empty stream it answers no face.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.ProjectOxford.Face.Contract;

namespace Microsoft.ProjectOxford.Face
{
    public enum FaceAttributeType
    {
        Age,
        Gender
    }

    public interface IFaceServiceClient
    {
        Task<Contract.Face[]> DetectAsync(Stream imageStream, bool returnFaceId, bool returnFaceLandmarks, IEnumerable<FaceAttributeType> returnFaceAttributes);
    }

    public class FaceServiceClient : IFaceServiceClient
    {
        public FaceServiceClient(string subscriptionKey)
        {
        }

        public async Task<Contract.Face[]> DetectAsync(Stream imageStream, bool returnFaceId, bool returnFaceLandmarks, IEnumerable<FaceAttributeType> returnFaceAttributes)
        {
            // The service answers over the network, never within the call itself.
            await Task.Yield();
            if (imageStream.ReadByte() < 0)
            {
                return new Contract.Face[0];
            }
            return new[] { new Contract.Face() { FaceRectangle = new FaceRectangle(), FaceAttributes = new FaceAttributes() { Age = 30, Gender = "female" } } };
        }
    }
}

namespace Microsoft.ProjectOxford.Face.Contract
{
    public class Face
    {
        public FaceRectangle FaceRectangle { get; set; }
        public FaceAttributes FaceAttributes { get; set; }
    }

    public class FaceAttributes
    {
        public double Age { get; set; }
        public string Gender { get; set; }
    }

    public class FaceRectangle
    {
    }
}
