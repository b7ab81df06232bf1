<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebCam_Captureimage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Capture image</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Capture image</h2>
    <video id="video" width="320" height="240" autoplay></video>
    <canvas id="canvas" width="320" height="240"></canvas>
    <button type="button" onclick="document.getElementById('canvas').getContext('2d').drawImage(document.getElementById('video'), 0, 0, 320, 240)">Capture</button>
    <script>
      if (navigator.mediaDevices) navigator.mediaDevices.getUserMedia({ video: true }).then(function (s) { document.getElementById('video').srcObject = s; });
    </script>
  </form>
</body>
</html>
